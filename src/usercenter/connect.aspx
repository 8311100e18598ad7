<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.connect" %>
