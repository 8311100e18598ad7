<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.Menu_Normal" %>
<div class="menu_normal"><%# menu %></div>
