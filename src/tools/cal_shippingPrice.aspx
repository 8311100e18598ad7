<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.cal_shippingPrice" %>
