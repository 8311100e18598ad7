<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.BannerCtrl1" %>
<%@ Import Namespace="Symevik.Core" %>
<%@ Import Namespace="Symevik.Entity" %>
<div class="banner">
<% foreach (FocusAd f in FocusAds.GetFocusAd(Symevik.Common.SYMEVIKRequest.GetInt("catid", 0), 0, 1)) { %>
<a href="<%= f.LinkUrl %>" target="_blank" title="<%= HttpUtility.HtmlAttributeEncode(f.Title) %>"><img src="<%= f.ImgUrl %>" alt="<%= HttpUtility.HtmlAttributeEncode(f.Title) %>" /></a>
<% } %>
</div>
