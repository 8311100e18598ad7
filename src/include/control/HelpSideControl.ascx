<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.HelpSideControl" %>
<%@ Import Namespace="Symevik.Core" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="helpside">
<h2><a href="/help/">帮助中心</a></h2>
<% foreach (MenuLink top in Category.GetSideMenu(0, "majhelp")) { %>
<dl>
<dt><a href="/help/?cid=<%= top.CategoryId %>"><%= top.CategoryName %></a></dt>
<% foreach (MenuLink ml in Category.GetSideMenu(top.CategoryId, "majhelp")) { %>
<dd><a href="<%= Category.GetHelpLink(ml) %>"<%= ml.NewWin ? " target=\"_blank\"" : "" %><%= ml.CategoryId == catid ? " class=\"active\"" : "" %>><%= ml.CategoryName %></a></dd>
<% } %>
</dl>
<% } %>
</div>
