<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.send_order" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单发货</title>
<script type="text/javascript">
// Each unsent delivery row has a carrier list ship{id}, a number box deliverNo{id}, a partner list partner{id} with its
// number box partnerNo{id}, and the buttons shipbtn{id} / printbtn{id}. Shipping one calls ../../tools/set_delivery.aspx,
// which answers 1 when done.
function v(id) { var e = document.getElementById(id); return e ? e.value : ""; }
function shipDelivery(id) {
    var no = v("deliverNo" + id);
    if (no == "") { alert("请填写发货单号"); return; }
    var x = new XMLHttpRequest();
    x.open("GET", "../../tools/set_delivery.aspx?did=" + id + "&number=" + encodeURIComponent(no) + "&ship=" + v("ship" + id)
        + "&partnerid=" + v("partner" + id) + "&partnerno=" + encodeURIComponent(v("partnerNo" + id)), false);
    x.send(null);
    var r = x.responseText;
    if (r == "1") location.reload();
    else alert(r == "-1" ? "该运单已发货" : r == "-2" ? "发货单号重复，请重新填写" : "运单不存在");
}
function printDelivery(orderId, deliveryId, no) {
    window.open("print_order.aspx?id=" + orderId + "&did=" + deliveryId + (no ? "&no=" + encodeURIComponent(no) : ""));
}
function checkPartnerNo(id) {
    document.getElementById(id.replace("partner", "partnerNo")).style.display = v(id) == "0" ? "none" : "";
}
window.onload = function () {
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++) {
        var m = /^(shipbtn|printbtn)(\d+)$/.exec(inputs[i].id);
        if (!m) continue;
        (function (kind, id) {
            inputs[i].onclick = kind == "shipbtn" ? function () { shipDelivery(id); } : function () { printDelivery(<%= orderId %>, id, v("deliverNo" + id)); };
        })(m[1], m[2]);
    }
};
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>订单发货 <%# orderInfo.OrderNo %></h3>
<table>
<tr><th>会员：</th><td><%# Server.HtmlEncode(orderInfo.UserName) %></td><th>配送线路：</th><td><%# Server.HtmlEncode(orderInfo.ShippingName) %></td></tr>
<tr><th>支付状态：</th><td><%# orderInfo.PaymentStatus == 1 ? "已付款" : "未付款" %></td><th>货运状态：</th><td><%# Symevik.Core.OrderCenter.GetOrderShippingString(orderInfo.ShippingStatus) %></td></tr>
<tr><th>重量：</th><td><%# orderInfo.Weight %></td><th>总费用：</th><td><%# orderInfo.TotalPrice.ToString("N2") %> <%# orderInfo.CurrencyName %></td></tr>
<tr><th>增值服务：</th><td colspan="3"><%# ShowServiceList() %></td></tr>
<tr><th>用户留言：</th><td colspan="3"><%# Server.HtmlEncode(orderInfo.Note) %></td></tr>
</table>
<table>
<%= html %>
</table>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="OrderGoodsId" HeaderText="ID" />
<asp:TemplateField HeaderText="商品名称"><ItemTemplate><%# GetOrderType((int)Eval("ModelId")) %><%# Server.HtmlEncode((string)Eval("GoodsName")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ShippingOrder" HeaderText="快递单号" />
<asp:BoundField DataField="Location" HeaderText="库位" />
<asp:BoundField DataField="Quantity" HeaderText="数量" />
<asp:BoundField DataField="Weight" HeaderText="重量" />
</Columns>
</asp:GridView>
<a href="order_detail.aspx?orderid=<%= orderId %>">返回订单</a>
</form>
</body>
</html>
