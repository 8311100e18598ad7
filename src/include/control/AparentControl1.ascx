<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.AparentControl1" %>
<div class="topbar">
<div class="userinfo"><%# userInfo %></div>
<div class="topad"><%# topad %></div>
</div>
