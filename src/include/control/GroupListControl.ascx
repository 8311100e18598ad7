<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GroupListControl" %>
<%@ Import Namespace="Symevik.Core" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="grouplist">
<h3>最新团购</h3>
<ul>
<% foreach (ShortGroupPurchasingInfo g in GroupPurchasingCenter.GetGroup(0, 10, "[StatusId] = 1", "ORDER BY [GroupId] DESC", true)) { %>
<li><span class="name"><%= HttpUtility.HtmlEncode(g.GroupName) %></span> <span class="groups"><%= g.Groups %> 人参团</span> <span class="time"><%= g.StartTime.ToString("MM-dd") %> 至 <%= g.EndTime.ToString("MM-dd") %></span></li>
<% } %>
</ul>
</div>
