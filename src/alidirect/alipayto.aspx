<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alidirect.alipayto" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>确认支付</title></head>
<body>
<form id="form1" runat="server">
<div>充值记录号: <asp:Label ID="lbOut_trade_no" runat="server" /></div>
<div>充值金额: <asp:Label ID="lbTotal_fee" runat="server" /> 元</div>
</form>
<asp:Label ID="lbButton" runat="server" />
</body>
</html>
