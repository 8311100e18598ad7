<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.SideNavControl" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<%@ Import Namespace="Symevik.Core" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="sidenav">
<h2><%= parentLink %></h2>
<ul>
<% foreach (MenuLink ml in iml) { %>
<li><%= Category.GetMenuLink(ml, catid, true, false) %></li>
<% } %>
</ul>
<h3>新闻中心</h3>
<uc:ArticleListControl ID="ArticleListControl2" runat="server" CategoryId="2" Number="5" ShowTime="false" />
<h3>网站公告</h3>
<uc:ArticleListControl ID="ArticleListControl1" runat="server" CategoryId="3" Number="5" ShowTime="false" />
</div>
