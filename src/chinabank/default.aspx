<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.chinabank._default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<h2>网银在线充值</h2>
<div>充值金额: <%# Server.HtmlEncode(money) %> 元</div>
</form>
<form id="sendform" action="sendto.aspx" method="post">
<input type="hidden" id="v_amount" runat="server" />
<div>付款银行: <select name="pmode_id">
<option value="" selected="selected">网银在线收银台</option>
<option value="1025">中国工商银行</option>
<option value="3080">招商银行</option>
<option value="105">中国建设银行</option>
<option value="103">中国农业银行</option>
</select></div>
<div>备注: <input type="text" name="remark1" /></div>
<input type="submit" value="确认支付" />
</form>
</body>
</html>
