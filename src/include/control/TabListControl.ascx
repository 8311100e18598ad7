<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.TabListCtrl" %>
<asp:Repeater ID="imgYhRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="yhRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="discountRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
