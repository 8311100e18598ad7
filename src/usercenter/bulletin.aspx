<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.bulletin" MasterPageFile="~/usercenter/User.master" Title="网站公告" %>
<%@ Register Src="~/include/control/ArticleListControl2.ascx" TagName="ArticleListControl2" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h3>网站公告</h3>
<uc:ArticleListControl2 ID="ArticleListControl21" runat="server" CategoryId="3" Number="20" />
</asp:Content>
