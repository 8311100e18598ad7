<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.paypal._default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>PayPal 支付</title></head>
<body onload="document.forms['paypalform'].submit();">
<form id="paypalform" name="paypalform" method="post" action="<%= Server.HtmlEncode(System.Configuration.ConfigurationManager.AppSettings["PayPalGateway"] ?? "https://www.paypal.com/cgi-bin/webscr") %>">
<input type="hidden" name="cmd" value="_xclick" />
<input type="hidden" name="business" value="<%= Server.HtmlEncode(pi.Email) %>" />
<input type="hidden" name="item_name" value="账户充值" />
<input type="hidden" name="invoice" value="<%= Server.HtmlEncode(invoice) %>" />
<input type="hidden" name="amount" value="<%= Server.HtmlEncode(amount) %>" />
<input type="hidden" name="return" value="<%= Server.HtmlEncode(returnUrl) %>" />
<input type="hidden" name="cancel_return" value="<%= Server.HtmlEncode(returnUrl) %>" />
<input type="submit" value="前往 PayPal 支付" />
</form>
</body>
</html>
