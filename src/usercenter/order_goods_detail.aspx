<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.order_goods_detail" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>代购商品详细</h2>
<table>
<tr id="orderNoTR" runat="server"><th>订单号：</th><td><sym:TextBox ID="OrderNotb" runat="server" /></td></tr>
<tr><th>商品名称：</th><td><a href="<%# pi.ItemLink %>" target="_blank"><%# Server.HtmlEncode(ogInfo.GoodsName) %></a></td></tr>
<tr><th>商品编号：</th><td><%# Server.HtmlEncode(pi.ProductNo) %></td></tr>
<tr><th>原价：</th><td><asp:Label ID="listPriceL" runat="server" /></td></tr>
<tr><th>成交价：</th><td><asp:Label ID="itemAjuestPriceL" runat="server" /></td></tr>
<tr><th>数量：</th><td><%# ogInfo.Quantity %></td></tr>
<tr><th>重量：</th><td><%# ogInfo.Weight %></td></tr>
<tr><th>备注：</th><td><%# Server.HtmlEncode(ogInfo.Attribute) %></td></tr>
<tr><th>付款状态：</th><td><%# Symevik.Core.OrderCenter.GetGoodsPayString(ogInfo.IsPayed) %></td></tr>
<tr><th>处理状态：</th><td><%# Symevik.Core.OrderCenter.GetGoodsConfirmString(ogInfo.IsConfirmed) %></td></tr>
<tr><th>发货状态：</th><td><%# Symevik.Core.OrderCenter.GetGoodsShippingString(ogInfo.IsShipped) %></td></tr>
<tr><th>下单时间：</th><td><%# ogInfo.AddTime %></td></tr>
</table>
<h3>处理记录</h3>
<asp:GridView ID="LogView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ActionTime" />
<asp:BoundField HeaderText="处理信息" DataField="Remark" />
<asp:BoundField HeaderText="操作人" DataField="UserName" />
</Columns>
</asp:GridView>
</asp:Content>
