<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GoodsListCtrl1" %>
<asp:Repeater ID="GoodsListRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
