<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.admin_selDelivery" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>选择运单</title>
<script type="text/javascript">
// Hands the chosen delivery (its id, number and order number) back to the page that opened this window.
function selDelivery(id, no, orderNo) {
    var w = window.opener || (window.parent != window ? window.parent : null);
    if (w && w.setDelivery) { w.setDelivery(id, no, orderNo); }
    window.close();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="DeliveryId" HeaderText="ID" />
<asp:BoundField DataField="DeliveryNo" HeaderText="运单号" />
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="UserName" HeaderText="会员" />
<asp:BoundField DataField="ShipTo" HeaderText="收件人" />
<asp:BoundField DataField="ShippingName" HeaderText="配送线路" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (int)Eval("StatusId") == 0 ? "未发货" : "已发货" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:selDelivery(<%# Eval("DeliveryId") %>,'<%# Eval("DeliveryNo") %>','<%# Eval("OrderNo") %>');">选择</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
