<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GoodsListCtrl3" %>
<asp:Repeater ID="GoodsListRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
