<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.order_detail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单详细</title>
<script type="text/javascript">
// The order's status handlers answer "1" when done; the page then reloads to show the new state and log.
function call(url) {
    var x = new XMLHttpRequest(); x.open("GET", url, false); x.send(null);
    if (x.responseText == "1") location.reload(); else alert("操作失败");
}
function setOrderPay(id) { if (confirm("确定将该订单设为已付款吗？")) call("setPaymentStatus.ashx?orderid=" + id); }
function setOrderShipping(id) { call("setOrderShipping.ashx?orderid=" + id + "&st=" + document.getElementById("shipst").value); }
function addLog(id) {
    var r = document.getElementById("logremark").value;
    if (r != "") call("../inc/set_orderLog.aspx?ids=" + id + "&remark=" + encodeURIComponent(r));
}
function printDelivery(orderId, deliveryId) { window.open("print_order.aspx?id=" + orderId + "&did=" + deliveryId); }
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>订单 <%# orderInfo.OrderNo %></h3>
<table>
<tr><th>订单号：</th><td><%# orderInfo.OrderNo %></td><th>会员：</th><td><%# Server.HtmlEncode(orderInfo.UserName) %> (ID:<%# orderInfo.UserId %>)</td></tr>
<tr><th>下单时间：</th><td><%# orderInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss") %></td><th>订单状态：</th><td><%# orderInfo.StatusId == 1 ? "已关闭" : orderInfo.StatusId == 2 ? "已完成" : "处理中" %></td></tr>
<tr><th>支付状态：</th><td><%# orderInfo.PaymentStatus == 1 ? "已付款" : orderInfo.PaymentStatus == 99 ? "未处理（费用核算中）" : "未付款" %></td><th>货运状态：</th><td><%# Symevik.Core.OrderCenter.GetOrderShippingString(orderInfo.ShippingStatus) %></td></tr>
<tr><th>付款时间：</th><td><asp:Literal ID="payTime" runat="server" /></td><th>付款信息：</th><td><asp:Literal ID="payInfo" runat="server" /></td></tr>
<tr><th>配送线路：</th><td><%# Server.HtmlEncode(orderInfo.ShippingName) %></td><th>发货时间：</th><td><%# orderInfo.ShipTime %></td></tr>
<tr><th>收货人：</th><td><%# Server.HtmlEncode(orderInfo.ShipTo) %> <%# Server.HtmlEncode(orderInfo.Tel) %> <%# Server.HtmlEncode(orderInfo.Mobile) %></td><th>收货地址：</th><td><%# Server.HtmlEncode(orderInfo.Address) %> <%# Server.HtmlEncode(orderInfo.ZipCode) %></td></tr>
<tr><th>重量：</th><td><%# orderInfo.Weight %></td><th>申报价值：</th><td><%# orderInfo.GoodsPrice.ToString("N2") %></td></tr>
<tr><th>运费：</th><td><%# orderInfo.ShippingPrice.ToString("N2") %>（实收 <%# orderInfo.ActualShippingPrice.ToString("N2") %>）</td><th>保管费：</th><td><%# orderInfo.CustodialFee.ToString("N2") %></td></tr>
<tr><th>增值服务费：</th><td><%# orderInfo.ServicePrice.ToString("N2") %></td><th>操作费：</th><td><%# orderInfo.OperatePrice.ToString("N2") %> / <%# orderInfo.OptionPrice.ToString("N2") %></td></tr>
<tr><th>保险费：</th><td><%# orderInfo.Insurance.ToString("N2") %></td><th>总费用：</th><td><%# orderInfo.TotalPrice.ToString("N2") %> <%# orderInfo.CurrencyName %></td></tr>
<tr><th>用户留言：</th><td><%# Server.HtmlEncode(orderInfo.Note) %></td><th>备注：</th><td><%# Server.HtmlEncode(orderInfo.Remark) %></td></tr>
<%= html %>
</table>
<div>
<a href="set_package.aspx?orderid=<%# orderInfo.OrderId %>">称重打包</a>
<a href="send_order.aspx?orderid=<%# orderInfo.OrderId %>">发货</a>
<a href="javascript:setOrderPay(<%# orderInfo.OrderId %>)">代付款</a>
<a href="print_picking.aspx?ids=<%# orderInfo.OrderId %>" target="_blank">打印配货单</a>
<a href="print_orders.aspx?ids=<%# orderInfo.OrderId %>" target="_blank">打印面单</a>
货运状态: <select id="shipst"><option value="0">未发货</option><option value="2">配货中</option><option value="3">部分发货</option><option value="1">已发货</option></select>
<input type="button" value="更改" onclick="setOrderShipping(<%# orderInfo.OrderId %>)" />
</div>
<h4>订单商品</h4>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="OrderGoodsId" HeaderText="ID" />
<asp:TemplateField HeaderText="商品名称"><ItemTemplate><%# GetOrderType((int)Eval("ModelId")) %><%# Server.HtmlEncode((string)Eval("GoodsName")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ShippingOrder" HeaderText="快递单号" />
<asp:BoundField DataField="StorageNo" HeaderText="入库码" />
<asp:BoundField DataField="Location" HeaderText="库位" />
<asp:BoundField DataField="Quantity" HeaderText="数量" />
<asp:BoundField DataField="Weight" HeaderText="重量" />
<asp:BoundField DataField="CustodialFee" HeaderText="保管费" DataFormatString="{0:N2}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_ordergoods.aspx?type=2&id=<%# Eval("OrderGoodsId") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<h4>订单日志</h4>
<asp:GridView ID="LogView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ActionTime" HeaderText="时间" />
<asp:BoundField DataField="UserName" HeaderText="操作人" />
<asp:BoundField DataField="Remark" HeaderText="内容" />
</Columns>
</asp:GridView>
<div>添加跟踪信息: <input type="text" id="logremark" size="60" /> <input type="button" value="添加" onclick="addLog(<%# orderInfo.OrderId %>)" /></div>
</form>
</body>
</html>
