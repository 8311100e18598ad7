<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.LinkControl" %>
<asp:Repeater ID="linkRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
