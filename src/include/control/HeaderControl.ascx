<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.HeaderControl" %>
<div class="header">
<div class="logo"><a href="/"><%# config.Logo != string.Empty ? "<img src=\"" + config.Logo + "\" alt=\"" + config.WebTitle + "\" />" : config.WebTitle %></a></div>
<div class="topad"><%# topad %></div>
<div class="menu"><%# menu %></div>
</div>
