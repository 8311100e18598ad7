<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.ajax_cart" %>
