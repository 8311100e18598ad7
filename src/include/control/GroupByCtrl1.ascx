<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GroupBuyCtrl1" %>
