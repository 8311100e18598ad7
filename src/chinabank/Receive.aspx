<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.chinabank.Receive" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>网银在线充值结果</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>充值记录号:</td><td><%= Server.HtmlEncode(v_oid) %></td></tr>
<tr><td>金额:</td><td><%= Server.HtmlEncode(v_amount) %> <%= Server.HtmlEncode(v_moneytype) %></td></tr>
<tr><td>支付结果:</td><td><%= status_msg == null && v_pstatus == "20" ? "支付成功" : "支付未完成" %> <%= Server.HtmlEncode(v_pstring) %></td></tr>
<tr><td>校验:</td><td><%= Server.HtmlEncode(status_msg) %></td></tr>
</table>
<a href="/usercenter/myAddinLog.aspx">查看充值记录</a>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
