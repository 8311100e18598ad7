<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.EliteGoodsCtrl1" %>
<asp:Repeater ID="eliteGoodsRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
