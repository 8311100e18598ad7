<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.quick_shipping" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>快速出库</title>
<script type="text/javascript">
// The order's deliveries come from ../inc/load_orderDelivery.aspx; "生成" there (CreateDelivery) sets a delivery's
// carrier and number through ../../tools/set_delivery.aspx. Orders and deliveries can be picked from the lists.
function box() { return document.getElementById("<%= orderNotb.ClientID %>"); }
function loadDeliveries() {
    var x = new XMLHttpRequest();
    x.open("GET", "../inc/load_orderDelivery.aspx?orderno=" + encodeURIComponent(box().value), false); x.send(null);
    document.getElementById("deliveries").innerHTML = x.responseText;
}
function CreateDelivery(id) {
    var no = document.getElementById("deliverNo" + id).value;
    if (no == "") { alert("请填写运单号"); return; }
    var x = new XMLHttpRequest();
    x.open("GET", "../../tools/set_delivery.aspx?did=" + id + "&ship=" + document.getElementById("ship" + id).value + "&number=" + encodeURIComponent(no), false);
    x.send(null);
    if (x.responseText == "1") loadDeliveries(); else alert("运单生成失败");
}
function setOrder(no) { box().value = no; loadDeliveries(); }
function setDelivery(id, no, orderNo) { setOrder(orderNo); }
</script>
</head>
<body>
<form id="form1" runat="server" defaultbutton="addbtn">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" CanBeNull="必填" ErrorMessage="请扫描或填写订单号" onchange="loadDeliveries()" />
<a href="javascript:void(0)" onclick="window.open('../inc/admin_selOrder.aspx','selorder','width=700,height=480')">选择订单</a>
<a href="javascript:void(0)" onclick="window.open('../inc/admin_selDelivery.aspx','seldelivery','width=700,height=480')">选择运单</a></div>
<div id="deliveries"></div>
<sym:Button ID="addbtn" runat="server" Text="出库" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
