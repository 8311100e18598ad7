<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.Menu_Dropdown" %>
<dl class="menu_dropdown"><%# menu %></dl>
