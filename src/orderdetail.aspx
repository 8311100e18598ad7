<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.orderdetail" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<h2>订单 <%# oi.OrderNo %></h2>
<table>
<tr><th>订单号：</th><td><%# oi.OrderNo %></td><th>下单时间：</th><td><%# oi.OrderTime %></td></tr>
<tr><th>订单状态：</th><td><%# GetShippingStatus(oi.ShippingStatus, oi.PaymentStatus, oi.StatusId) %></td><th>支付方式：</th><td><%# Server.HtmlEncode(oi.PaymentType) %></td></tr>
<tr><th>运输方式：</th><td><%# Server.HtmlEncode(oi.ShippingName) %> <%# siInfo %></td><th>包裹重量：</th><td><%# oi.Weight %></td></tr>
<tr><th>收货人：</th><td><%# Server.HtmlEncode(oi.ShipTo) %></td><th>电话：</th><td><%# Server.HtmlEncode(oi.Tel) %> <%# Server.HtmlEncode(oi.Mobile) %></td></tr>
<tr><th>收货地址：</th><td colspan="3"><%# Server.HtmlEncode(oi.ShippingRegion) %> <%# Server.HtmlEncode(oi.Address) %> <%# Server.HtmlEncode(oi.ZipCode) %></td></tr>
<tr><th>备注：</th><td colspan="3"><%# Server.HtmlEncode(oi.Remark) %></td></tr>
</table>
<div><a href="/order_track.aspx?no=<%# Server.UrlEncode(oi.OrderNo) %>" target="_blank">订单跟踪</a></div>

<h3>运单</h3>
<asp:GridView ID="deliveryRp" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无运单">
<Columns>
<asp:TemplateField HeaderText="运单号"><ItemTemplate><%# Server.HtmlEncode(GetDeliveryNo(Eval("DeliveryNo"))) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="运输方式" DataField="ShippingName" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="收件人" DataField="ShipTo" />
<asp:BoundField HeaderText="地址" DataField="Address" />
<asp:BoundField HeaderText="重量" DataField="Weight" />
<asp:BoundField HeaderText="运费" DataField="ShippingFee" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="时间" DataField="AddTime" />
</Columns>
</asp:GridView>

<h3>入库包裹</h3>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无包裹">
<Columns>
<asp:BoundField HeaderText="入库单号" DataField="StorageNo" />
<asp:BoundField HeaderText="商品" DataField="GoodsName" />
<asp:BoundField HeaderText="快递公司" DataField="ShippingName" />
<asp:BoundField HeaderText="快递单号" DataField="ShippingOrder" />
<asp:BoundField HeaderText="数量" DataField="Quantity" />
<asp:BoundField HeaderText="重量" DataField="Weight" />
<asp:BoundField HeaderText="入库时间" DataField="AddTime" />
</Columns>
</asp:GridView>
<div><asp:Label ID="totalPrice" runat="server" /> <asp:Label ID="payedPrice" runat="server" /></div>

<h3>订单日志</h3>
<asp:GridView ID="LogView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无日志">
<Columns>
<asp:BoundField HeaderText="处理时间" DataField="ActionTime" />
<asp:BoundField HeaderText="处理信息" DataField="Remark" HtmlEncode="false" />
<asp:BoundField HeaderText="操作人" DataField="UserName" />
</Columns>
</asp:GridView>
<div><asp:Label ID="totalPrice2" runat="server" /> <asp:Label ID="payedPrice2" runat="server" /></div>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
