<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GroupBuyCtrl1" %>
<%@ Import Namespace="Symevik.Core" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="groupbuy">
<h3>推荐团购</h3>
<ul>
<% foreach (ShortGroupPurchasingInfo g in GroupPurchasingCenter.GetGroup(0, 4, "[StatusId] = 1 AND [Elite] = 1", "ORDER BY [SortId],[GroupId] DESC", true)) { %>
<li><img src="<%= g.GroupImage %>" alt="<%= HttpUtility.HtmlAttributeEncode(g.GroupName ?? "") %>" /><span class="name"><%= HttpUtility.HtmlEncode(g.GroupName) %></span><span class="groups">已有 <%= g.Groups %> 人参团</span><span class="time">截止 <%= g.EndTime.ToString("yyyy-MM-dd HH:mm") %></span></li>
<% } %>
</ul>
</div>
