<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ArticleListControl2" %>
<asp:Repeater ID="articleListRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
