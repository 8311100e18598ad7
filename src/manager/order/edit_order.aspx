<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_order" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑订单</title></head>
<body>
<form id="form1" runat="server">
<div>
<a href="order_detail.aspx?orderid=<%= Server.UrlEncode(Request.QueryString["orderid"]) %>">订单详细</a>
<a href="set_package.aspx?orderid=<%= Server.UrlEncode(Request.QueryString["orderid"]) %>">称重打包（修改重量与费用）</a>
<a href="send_order.aspx?orderid=<%= Server.UrlEncode(Request.QueryString["orderid"]) %>">发货</a>
<a href="edit_orderLog.aspx">添加订单跟踪</a>
</div>
</form>
</body>
</html>
