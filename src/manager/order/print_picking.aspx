<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.print_picking" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>打印配货单</title></head>
<body onload="window.print();">
<% foreach (Symevik.Entity.OrderInfo o in ioi) { %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>订单号</th><td><%= o.OrderNo %></td><th>会员</th><td><%= Server.HtmlEncode(o.UserName) %></td></tr>
<tr><th>下单时间</th><td><%= o.OrderTime.ToString("yyyy-MM-dd HH:mm") %></td><th>配送线路</th><td><%= Server.HtmlEncode(o.ShippingName) %></td></tr>
<tr><th>订单服务</th><td colspan="3"><%= ShowOrderOperateInfo(o) %></td></tr>
<tr><th>增值服务</th><td colspan="3"><%= ShowServiceList(o.OrderId) %></td></tr>
<tr><th>订单商品</th><td colspan="3"><%= GetOrderGoodsInfo(o.OrderId) %></td></tr>
<tr><th>配送信息</th><td colspan="3"><%= ShowShippingInfo(o.OrderId) %></td></tr>
</table>
<br />
<% } %>
</body>
</html>
