<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.yeepay.Req" %>
