<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.MiniFooterControl" %>
<div class="minifooter"><%= Server.HtmlDecode(config.CopyRight) %> &nbsp; <%= config.CompanyName %> 电话: <%= config.Tel %></div>
