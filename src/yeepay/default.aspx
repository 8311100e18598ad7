<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.yeepay._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<h2>易宝支付充值</h2>
<form id="form1" action="Req.aspx" method="post">
<div>充值金额: <input type="text" id="p3_Amt" runat="server" /> 元</div>
<div>备注: <input type="text" name="p7_Pdesc" /></div>
<div>付款银行: <select name="pd_FrpId">
<option value="" selected="selected">易宝收银台</option>
<option value="ICBC-NET">中国工商银行</option>
<option value="CMBCHINA-NET">招商银行</option>
<option value="CCB-NET">中国建设银行</option>
<option value="ABC-NET">中国农业银行</option>
</select></div>
<input type="hidden" name="p5_Pid" value="Recharge" />
<input type="hidden" name="p6_Pcat" value="" />
<input type="hidden" name="p8_Url" value="<%= config.WebUrl.TrimEnd('/') %>/usercenter/myAddinLog.aspx" />
<input type="hidden" name="pa_MP" value="<%= userid %>" />
<input type="submit" value="确认支付" />
</form>
<uc:FooterControl ID="FooterControl1" runat="server" />
</body>
</html>
