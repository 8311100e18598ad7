<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.view_consultations" %>
