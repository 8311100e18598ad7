<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.login_status" %>
