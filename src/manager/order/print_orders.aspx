<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.print_orders" %>
