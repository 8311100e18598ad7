<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.statisitic.order_stats" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单统计</title></head>
<body>
<form id="form1" runat="server">
<div>有效订单总金额: <%= validPrice.ToString("N2") %> <asp:LinkButton ID="createExcelbtn" runat="server" Text="导出Excel" OnClick="createExcelbtn_Click" /></div>
<div>开始日期: <sym:TextBox ID="starttimetb" runat="server" />
结束日期: <sym:TextBox ID="endtimetb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" /></div>
<div id="orderChart"><%= GetOrderChartHtml() %></div>
<div id="shippingChart"><%= GetShippingChartHtml() %></div>
<div id="paymentChart"><%= GetPaymentChartHtml() %></div>
</form>
</body>
</html>
