<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.BulletinListCtrl" %>
<asp:Repeater ID="BulletinRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
