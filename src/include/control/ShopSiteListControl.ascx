<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ShopSiteListControl" %>
<asp:Repeater ID="siteRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
