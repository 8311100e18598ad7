<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.TabListCtrl" %>
<div class="tablist">
<h3>优惠活动</h3>
<div class="tabimg">
<asp:Repeater ID="imgYhRp" runat="server">
<ItemTemplate><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank"><img src="<%# Eval("TitleImage") %>" alt="<%# Eval("Title") %>" /></a></ItemTemplate>
</asp:Repeater>
</div>
<div class="tabtop">
<asp:Repeater ID="yhRp" runat="server">
<ItemTemplate><h4><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank"><%# Eval("Title") %></a></h4><p><%# Eval("Description") %></p></ItemTemplate>
</asp:Repeater>
</div>
<ul class="tabitems">
<asp:Repeater ID="discountRp" runat="server">
<ItemTemplate><li><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank" title="<%# Eval("Title") %>"><%# Eval("Title") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
</div>
