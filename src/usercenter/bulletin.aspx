<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.bulletin" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/ArticleListControl2.ascx" TagName="ArticleListControl2" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<uc:ArticleListControl2 ID="ArticleListControl21" runat="server" />
</asp:Content>
