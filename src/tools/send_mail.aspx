<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.send_mail" %>
