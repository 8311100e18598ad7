<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.create_delivery" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>生成运单</title>
<script type="text/javascript">
// The order's parcels come from ../inc/load_orderDelivery.aspx; its "生成" button (CreateDelivery) gives a parcel
// its carrier and waybill number through ../../tools/set_delivery.aspx.
function box() { return document.getElementById("<%= orderNotb.ClientID %>"); }
function loadDeliveries() {
    var x = new XMLHttpRequest();
    x.open("GET", "../inc/load_orderDelivery.aspx?orderno=" + encodeURIComponent(box().value), false); x.send(null);
    document.getElementById("deliveries").innerHTML = x.responseText != "" ? x.responseText : "没有找到该订单的运单";
    return false;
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
</script>
</head>
<body>
<form id="form1" runat="server" onsubmit="return loadDeliveries();">
<div><a href="admin_delivery.aspx">运单管理</a> | <a href="edit_delivery.aspx">手工添加运单</a></div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" onchange="loadDeliveries()" />
<input type="button" value="查询" onclick="loadDeliveries()" />
<a href="javascript:void(0)" onclick="window.open('../inc/admin_selOrder.aspx','selorder','width=700,height=480')">选择订单</a></div>
<div id="deliveries"></div>
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
