<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.check_code" %>
