<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alidirect._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<h2>支付宝即时到账充值</h2>
<form id="alipayment" action="alipayto.aspx" method="post">
<div>充值名称: <input type="text" id="aliorder" runat="server" value="账户充值" /></div>
<div>充值金额: <input type="text" id="alimoney" runat="server" /> 元</div>
<div>备注: <textarea id="alibody" runat="server"></textarea></div>
<div>付款方式: <select name="pay_bank">
<option value="directPay" selected="selected">支付宝账户余额</option>
<option value="ICBCB2C">中国工商银行</option>
<option value="CMB">招商银行</option>
<option value="CCB">中国建设银行</option>
<option value="ABC">中国农业银行</option>
<option value="BOCB2C">中国银行</option>
</select></div>
<input type="hidden" id="orderIdtb" runat="server" />
<input type="submit" value="确认支付" />
</form>
<uc:FooterControl ID="FooterControl1" runat="server" />
</body>
</html>
