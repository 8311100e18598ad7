<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alipaydual._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<h2>支付宝充值</h2>
<div>充值名称: <sym:TextBox ID="TxtSubject" runat="server" Text="账户充值" CanBeNull="必填" /></div>
<div>充值金额: <sym:TextBox ID="TxtTotal_fee" runat="server" CanBeNull="必填" MinimumValue="0.01" /> 元</div>
<div>备注: <sym:TextBox ID="TxtBody" runat="server" TextMode="MultiLine" /></div>
<input type="hidden" id="orderIdtb" runat="server" />
<asp:ImageButton ID="BtnAlipay" runat="server" AlternateText="确认支付" OnClick="BtnAlipay_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
