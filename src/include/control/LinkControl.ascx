<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.LinkControl" %>
<ul class="links">
<asp:Repeater ID="linkRp" runat="server">
<ItemTemplate><li><a href="<%# Eval("LinkUrl") %>" target="_blank" title="<%# Eval("Remark") %>"><%# Eval("Logo").ToString() != string.Empty ? "<img src=\"" + Eval("Logo") + "\" alt=\"" + Eval("LinkName") + "\" />" : Eval("LinkName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
