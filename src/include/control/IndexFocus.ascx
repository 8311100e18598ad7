<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.IndexFocus" %>
<div class="focus" data-num="<%= num %>"><%= html %></div>
