<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.VerifyCode" %>
