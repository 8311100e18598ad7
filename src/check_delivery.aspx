<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.check_delivery" %>
