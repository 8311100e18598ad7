<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.get_shippingprice" %>
