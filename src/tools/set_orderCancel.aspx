<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.set_orderCancel" %>
