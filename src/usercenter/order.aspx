<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.order" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>站内订单</h2>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无订单">
<Columns>
<asp:TemplateField HeaderText="订单号"><ItemTemplate><a href="/orderdetail.aspx?orderid=<%# Eval("OrderId") %>" target="_blank"><%# Eval("OrderNo") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="下单时间" DataField="OrderTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField HeaderText="收件人" DataField="ShipTo" />
<asp:BoundField HeaderText="配送方式" DataField="ShippingName" />
<asp:BoundField HeaderText="金额" DataField="TotalPrice" DataFormatString="{0:N2}" />
<asp:TemplateField HeaderText="付款状态"><ItemTemplate><%# (int)Eval("PaymentStatus") == 1 ? "已付款" : "未付款" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="发货状态"><ItemTemplate><%# Symevik.Core.OrderCenter.GetOrderShippingString((int)Eval("ShippingStatus")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# GetOperator(Eval("OrderId"), Eval("ShippingStatus"), Eval("PaymentStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Content>
