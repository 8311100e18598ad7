<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.OperateControl" %>
<div class="operate"><%# InfoList %></div>
