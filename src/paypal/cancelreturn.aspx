<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.paypal.cancelreturn" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>PayPal 支付已取消</title></head>
<body>
<form id="form1" runat="server">
<h2>PayPal 支付已取消</h2>
<div>您已取消本次 PayPal 支付，账户未被扣款。 <a href="/usercenter/pay.aspx">重新充值</a> <a href="/usercenter/">返回用户中心</a></div>
</form>
</body>
</html>
