<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.MiniHeaderControl" %>
<div class="miniheader">
<a href="/"><%= config.Logo != string.Empty ? "<img src=\"" + config.Logo + "\" alt=\"" + config.WebTitle + "\" />" : config.WebTitle %></a>
<span><a href="/">首页</a> | <a href="/help/">帮助中心</a></span>
</div>
