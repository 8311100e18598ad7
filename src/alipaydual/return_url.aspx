<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alipaydual.return_url" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>支付宝充值结果</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>支付宝交易号:</td><td><asp:Label ID="lbTrade_no" runat="server" /></td></tr>
<tr><td>充值记录号:</td><td><asp:Label ID="lbOut_trade_no" runat="server" /></td></tr>
<tr><td>金额:</td><td><asp:Label ID="lbTotal_fee" runat="server" /></td></tr>
<tr><td>名称:</td><td><asp:Label ID="lbSubject" runat="server" /></td></tr>
<tr><td>备注:</td><td><asp:Label ID="lbBody" runat="server" /></td></tr>
<tr><td>付款账户:</td><td><asp:Label ID="lbBuyer_email" runat="server" /></td></tr>
<tr><td>状态:</td><td><asp:Label ID="lbTrade_status" runat="server" /></td></tr>
<tr><td>验证:</td><td><asp:Label ID="lbVerify" runat="server" /></td></tr>
</table>
<a href="/usercenter/myAddinLog.aspx">查看充值记录</a>
</form>
</body>
</html>
