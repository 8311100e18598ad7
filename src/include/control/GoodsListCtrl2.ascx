<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GoodsListCtrl2" %>
<asp:Repeater ID="eliteProductRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<asp:Repeater ID="eliteProductRp2" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
