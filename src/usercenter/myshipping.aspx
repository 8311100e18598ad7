<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myshipping" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>订单商品</h2>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无记录">
<Columns>
<asp:BoundField HeaderText="订单号" DataField="OrderNo" />
<asp:BoundField HeaderText="商品名称" DataField="GoodsName" />
<asp:BoundField HeaderText="入库单号" DataField="StorageNo" />
<asp:BoundField HeaderText="数量" DataField="Quantity" />
<asp:BoundField HeaderText="重量" DataField="Weight" />
<asp:BoundField HeaderText="单价" DataField="ItemAdjustedPrice" DataFormatString="{0:N2}" />
<asp:TemplateField HeaderText="发货状态"><ItemTemplate><%# Symevik.Core.OrderCenter.GetGoodsShippingString((int)Eval("IsShipped")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="时间" DataField="AddTime" />
</Columns>
</asp:GridView>
</asp:Content>
