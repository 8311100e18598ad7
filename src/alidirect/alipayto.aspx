<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alidirect.alipayto" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lbOut_trade_no" runat="server" />
<asp:Label ID="lbTotal_fee" runat="server" />
<asp:Label ID="lbButton" runat="server" />
</form>
</body>
</html>
