<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alipaydual.return_url" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lbTrade_no" runat="server" />
<asp:Label ID="lbOut_trade_no" runat="server" />
<asp:Label ID="lbTotal_fee" runat="server" />
<asp:Label ID="lbSubject" runat="server" />
<asp:Label ID="lbBody" runat="server" />
<asp:Label ID="lbBuyer_email" runat="server" />
<asp:Label ID="lbTrade_status" runat="server" />
<asp:Label ID="lbVerify" runat="server" />
</form>
</body>
</html>
