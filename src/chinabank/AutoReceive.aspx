<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.chinabank.AutoReceive" %>
<%= status_msg %>
