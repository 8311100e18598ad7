<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alipaydual.notify_url" %>
