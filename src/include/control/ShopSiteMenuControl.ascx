<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ShopSiteMenuControl" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="shopmenu">
<h3>购物网站分类</h3>
<ul>
<% foreach (ClassInfo c in ici) { %>
<li><a href="/mall_list.aspx?classid=<%= c.ClassId %>"<%= c.ClassId == classId ? " class=\"active\"" : "" %>><%= c.ClassName %></a></li>
<% } %>
</ul>
</div>
