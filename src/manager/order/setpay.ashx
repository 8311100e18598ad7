<%@ WebHandler Language="C#" Class="Symevik.WebSite.manager.order.setpay" %>
