<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.yeepay.Req" %>
<!DOCTYPE html>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=gb2312" /><title>易宝支付</title></head>
<body onload="document.forms['yeepay'].submit();">
<form id="yeepay" name="yeepay" method="post" action="<%= Server.HtmlEncode(reqURL_onLine) %>">
<input type="hidden" name="p0_Cmd" value="Buy" />
<input type="hidden" name="p1_MerId" value="<%= Server.HtmlEncode(p1_MerId) %>" />
<input type="hidden" name="p2_Order" value="<%= Server.HtmlEncode(p2_Order) %>" />
<input type="hidden" name="p3_Amt" value="<%= Server.HtmlEncode(p3_Amt) %>" />
<input type="hidden" name="p4_Cur" value="<%= Server.HtmlEncode(p4_Cur) %>" />
<input type="hidden" name="p5_Pid" value="<%= Server.HtmlEncode(p5_Pid) %>" />
<input type="hidden" name="p6_Pcat" value="<%= Server.HtmlEncode(p6_Pcat) %>" />
<input type="hidden" name="p7_Pdesc" value="<%= Server.HtmlEncode(p7_Pdesc) %>" />
<input type="hidden" name="p8_Url" value="<%= Server.HtmlEncode(p8_Url) %>" />
<input type="hidden" name="p9_SAF" value="<%= Server.HtmlEncode(p9_SAF) %>" />
<input type="hidden" name="pa_MP" value="<%= Server.HtmlEncode(pa_MP) %>" />
<input type="hidden" name="pd_FrpId" value="<%= Server.HtmlEncode(pd_FrpId) %>" />
<input type="hidden" name="pr_NeedResponse" value="<%= Server.HtmlEncode(pr_NeedResponse) %>" />
<input type="hidden" name="hmac" value="<%= Server.HtmlEncode(hmac) %>" />
<input type="submit" value="前往易宝支付" />
</form>
</body>
</html>
