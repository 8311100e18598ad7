<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_main" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>后台首页</title></head>
<body>
<form id="form1" runat="server">
<h3>订单概况</h3>
<table>
<tr><td>待处理订单:</td><td id="noProcess"><%# noProcess %></td><td>待确认订单:</td><td id="noConfirm"><%# noConfirm %></td></tr>
<tr><td>未付款订单:</td><td id="noPayed"><%# noPayed %></td><td>已完成订单:</td><td id="finished"><%# finished %></td></tr>
<tr><td>配送中订单:</td><td id="shipping"><%# shipping %></td><td>已取消订单:</td><td id="iscanceled"><%# iscanceled %></td></tr>
<tr><td>今日订单:</td><td id="ordersToday"><%# ordersToday %></td><td>今日销售额:</td><td id="ordersTotalToday"><%# ordersTotalToday.ToString("N2") %></td></tr>
<tr><td>昨日订单:</td><td id="ordersYestoday"><%# ordersYestoday %></td><td>昨日销售额:</td><td id="ordersTotalYestoday"><%# ordersTotalYestoday.ToString("N2") %></td></tr>
<tr><td>会员余额总计:</td><td id="totals"><%# totals.ToString("N2") %></td><td></td><td></td></tr>
</table>
<div><%# GetOrderChartHtml() %></div>
<div><%# GetSalesChartHtml() %></div>
<h3>服务器信息</h3>
<table>
<tr><td>服务器名称:</td><td><%# ServerName %></td><td>机器名:</td><td><%# MachineName %></td></tr>
<tr><td>操作系统:</td><td><%# ServerOS %></td><td>Web服务器:</td><td><%# ServerSoft %></td></tr>
<tr><td>CPU数量:</td><td><%# CpuSum %></td><td>CPU类型:</td><td><%# CpuType %></td></tr>
<tr><td>.NET版本:</td><td><%# ServerNet %></td><td>站点路径:</td><td><%# ServerPath %></td></tr>
<tr><td>时区:</td><td><%# ServerArea %></td><td>脚本超时:</td><td><%# ServerTimeOut %></td></tr>
<tr><td>开机时间(小时):</td><td><%# ServerStart %></td><td>进程启动时间:</td><td><%# PrStart %></td></tr>
<tr><td>进程内存:</td><td><%# AspNetN %></td><td>进程CPU时间(秒):</td><td><%# AspNetCpu %></td></tr>
<tr><td>Session数:</td><td><%# ServerSessions %></td><td>Application数:</td><td><%# ServerApp %></td></tr>
<tr><td>缓存数:</td><td><%# ServerCache %></td><td>托管内存:</td><td><%# ServerAppN %></td></tr>
<tr><td>FSO组件:</td><td><%# ServerFso %></td><td>页面执行时间(毫秒):</td><td><%# RunTime %></td></tr>
</table>
</form>
</body>
</html>
