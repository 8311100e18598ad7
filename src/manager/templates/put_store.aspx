<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.put_store" %>
