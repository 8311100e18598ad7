<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.show_receipt" MasterPageFile="~/usercenter/User.master" Title="运单详细" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>运单详细</h2>
<table>
<tr><th>快递单号：</th><td><%# Server.HtmlEncode(receiptInfo.ShippingOrder) %></td></tr>
<tr><th>快递公司：</th><td><%# Server.HtmlEncode(receiptInfo.ShippingName) %></td></tr>
<tr><th>快递电话：</th><td><%# Server.HtmlEncode(receiptInfo.ShippingTel) %></td></tr>
<tr><th>到货仓库：</th><td><asp:Label ID="houseNameL" runat="server" /></td></tr>
<tr><th>入库单号：</th><td><%# Server.HtmlEncode(receiptInfo.StorageNo) %></td></tr>
<tr><th>商品名称：</th><td><%# Server.HtmlEncode(receiptInfo.GoodsName) %></td></tr>
<tr><th>数量：</th><td><%# receiptInfo.Quantity %></td></tr>
<tr><th>重量：</th><td><%# receiptInfo.Weight %> <asp:Label ID="weightUnitL" runat="server" /></td></tr>
<tr><th>申报价值：</th><td><asp:Label ID="currencyCodeL" runat="server" /><%# receiptInfo.ListPrice %></td></tr>
<tr><th>尺寸（长×宽×高）：</th><td><%# receiptInfo.Length %> × <%# receiptInfo.Width %> × <%# receiptInfo.Height %> <asp:Label ID="sizeUnitL" runat="server" /></td></tr>
<tr><th>购物网站：</th><td><%# Server.HtmlEncode(receiptInfo.Saler) %> <%# Server.HtmlEncode(receiptInfo.SalerNumber) %></td></tr>
<tr><th>预报时间：</th><td><%# receiptInfo.PreAddTime %></td></tr>
<tr><th>入库时间：</th><td><%# receiptInfo.CustodialTime %></td></tr>
<tr><th>仓储费：</th><td><%# receiptInfo.CustodialFee %></td></tr>
<tr><th>状态：</th><td><%# Symevik.Core.OrderCenter.GetGoodsConfirmString(receiptInfo.IsConfirmed) %></td></tr>
<tr><th>备注：</th><td><%# Server.HtmlEncode(receiptInfo.Attribute) %></td></tr>
<%= html %>
</table>
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" />
</asp:Content>
