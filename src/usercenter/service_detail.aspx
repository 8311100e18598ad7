<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.service_detail" MasterPageFile="~/usercenter/User.master" Title="附加服务详细" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>附加服务详细</h2>
<table>
<tr><th>服务单号：</th><td><%# serviceInfo?.RecordNo %></td></tr>
<tr><th>服务项目：</th><td><%# Server.HtmlEncode(serviceInfo?.ServiceName) %></td></tr>
<tr><th>快递单号：</th><td><%# Server.HtmlEncode(serviceInfo?.ShippingOrder) %></td></tr>
<tr><th>仓库：</th><td><%# Server.HtmlEncode(serviceInfo?.HouseName) %></td></tr>
<tr><th>重量：</th><td><%# serviceInfo?.Weight %></td></tr>
<tr><th>费用：</th><td><%# serviceInfo?.ServicePrice.ToString("N2") %>（<%# serviceInfo?.IsPaid == 1 ? "已付款" : "未付款" %>）</td></tr>
<tr><th>联系电话：</th><td><%# Server.HtmlEncode(serviceInfo?.Tel) %></td></tr>
<tr><th>服务说明：</th><td><%# Server.HtmlEncode(serviceInfo?.Description) %></td></tr>
<tr><th>状态：</th><td><%# serviceInfo?.StatusId == 1 ? "已处理" : "未处理" %></td></tr>
<tr><th>申请时间：</th><td><%# serviceInfo?.AddTime %></td></tr>
<tr><th>处理时间：</th><td><%# serviceInfo?.CheckTime %></td></tr>
<%= html %>
</table>
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" />
</asp:Content>
