<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alipaydual._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>TxtSubject: <sym:TextBox ID="TxtSubject" runat="server" /></div>
<div>TxtTotal_fee: <sym:TextBox ID="TxtTotal_fee" runat="server" /></div>
<div>TxtBody: <sym:TextBox ID="TxtBody" runat="server" /></div>
<input type="hidden" id="orderIdtb" runat="server" />
<asp:ImageButton ID="BtnAlipay" runat="server" OnClick="BtnAlipay_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
