<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.OrderGoodsListCtrl1" %>
<asp:Repeater ID="eliteProductRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
