<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.logout" %>
