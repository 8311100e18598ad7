<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.print_oginfo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>打印入库单</title></head>
<body onload="window.print();">
<form id="form1" runat="server">
<% foreach (Symevik.Entity.ReceiptInfo g in igi) { %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>运单ID</th><td><%= g.OrderGoodsId %></td><th>快递单号</th><td><%= Server.HtmlEncode(g.ShippingOrder) %></td></tr>
<tr><th>入库码</th><td><%= Server.HtmlEncode(g.StorageNo) %></td><th>客户编码</th><td><%= Server.HtmlEncode(g.CodeNo) %></td></tr>
<tr><th>商品名称</th><td colspan="3"><%= Server.HtmlEncode(g.GoodsName) %></td></tr>
<tr><th>重量</th><td><%= g.Weight %></td><th>尺寸</th><td><%= g.Length %> × <%= g.Width %> × <%= g.Height %></td></tr>
<tr><th>库位</th><td><%= Server.HtmlEncode(g.Location) %></td><th>入库时间</th><td><%= g.CustodialTime %></td></tr>
</table>
<br />
<% } %>
</form>
</body>
</html>
