<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.SideNavControl" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<uc:ArticleListControl ID="ArticleListControl2" runat="server" />
<uc:ArticleListControl ID="ArticleListControl1" runat="server" />
