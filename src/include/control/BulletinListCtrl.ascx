<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.BulletinListCtrl" %>
<div class="bulletin">
<h3><%= tt %></h3>
<ul>
<asp:Repeater ID="BulletinRp" runat="server">
<ItemTemplate><li><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank" title="<%# Eval("Title") %>"><%# Eval("Title") %></a> <span><%# Eval("AddTime") %></span></li></ItemTemplate>
</asp:Repeater>
</ul>
</div>
