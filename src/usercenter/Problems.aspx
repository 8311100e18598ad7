<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.Problems" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>问题件</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无问题件">
<Columns>
<asp:TemplateField HeaderText="预报时间"><ItemTemplate><%# GetTime(Eval("PreAddTime")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="快递单号"><ItemTemplate><a href="show_receipt.aspx?id=<%# Eval("OrderGoodsId") %>"><%# Server.HtmlEncode(Eval("ShippingOrder").ToString()) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="快递公司" DataField="ShippingName" />
<asp:BoundField HeaderText="商品名称" DataField="GoodsName" />
<asp:BoundField HeaderText="入库单号" DataField="StorageNo" />
<asp:BoundField HeaderText="重量" DataField="Weight" />
<asp:BoundField HeaderText="说明" DataField="Remark" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("OrderId"), Eval("IsConfirmed"), Eval("IsShipped"), Eval("IsCenceled"), Eval("IsFinished"), Eval("IsProblem"), Eval("EnumId")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
