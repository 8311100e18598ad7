<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.check_shippingNo" %>
