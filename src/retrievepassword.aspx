<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.retrievepassword" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>找回密码</title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<h3>找回密码</h3>
<div>请输入您注册时填写的电子邮箱，我们将把重置密码的链接发送到该邮箱。</div>
<div>电子邮箱: <sym:TextBox ID="emailtb" runat="server" CanBeNull="必填" MaxLength="100" />
<asp:CustomValidator ID="userNameValiator" runat="server" ControlToValidate="emailtb" OnServerValidate="userNameValiator_ServerValidate" ErrorMessage="对不起，该用户不存在" Display="Dynamic" /></div>
<div>验证码: <sym:TextBox ID="codetb" runat="server" CanBeNull="必填" MaxLength="10" /> <img src="/include/VerifyCode.aspx" alt="验证码" />
<asp:CustomValidator ID="codeVal" runat="server" OnServerValidate="codeVal_ServerValidate" ControlToValidate="codetb" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<asp:ImageButton ID="nextbtn" runat="server" AlternateText="下一步" OnClick="nextbtn_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
