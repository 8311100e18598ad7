<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager._default" %>
