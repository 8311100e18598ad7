<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.resetpassword" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<h3>重置密码</h3>
<div>新密码: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" CanBeNull="必填" /></div>
<div>确认新密码: <sym:TextBox ID="confirmpwdtb" runat="server" TextMode="Password" CanBeNull="必填" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="confirmpwdtb" ControlToCompare="passwordtb" Operator="Equal" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<div>验证码: <sym:TextBox ID="codetb" runat="server" CanBeNull="必填" MaxLength="10" /> <img src="/include/VerifyCode.aspx" alt="验证码" />
<asp:CustomValidator ID="codeVal" runat="server" OnServerValidate="codeVal_ServerValidate" ControlToValidate="codetb" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<asp:ImageButton ID="nextbtn" runat="server" AlternateText="确定" OnClick="nextbtn_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
