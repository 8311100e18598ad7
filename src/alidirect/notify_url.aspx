<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alidirect.notify_url" %>
