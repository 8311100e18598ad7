<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.login" %>
<%@ Register Src="~/include/control/MiniHeaderControl.ascx" TagName="MiniHeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/MiniFooterControl.ascx" TagName="MiniFooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHeaderControl ID="MiniHeaderControl1" runat="server" />
<asp:Literal ID="ErrorLine" runat="server" />
<div>用户名: <asp:TextBox ID="UserNametb" runat="server" />
<asp:RequiredFieldValidator ID="UserNameRequired" runat="server" ControlToValidate="UserNametb" ErrorMessage="请输入用户名" Display="Dynamic" /></div>
<div>密码: <asp:TextBox ID="Passwordtb" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="PasswordRequired" runat="server" ControlToValidate="Passwordtb" ErrorMessage="请输入密码" Display="Dynamic" /></div>
<div id="CheckCodeLine" runat="server">验证码: <asp:TextBox ID="check_codetb" runat="server" />
<img src="/include/VerifyCode.aspx" alt="" />
<asp:RequiredFieldValidator ID="CheckCodeLineValidator" runat="server" ControlToValidate="check_codetb" ErrorMessage="请输入验证码" Display="Dynamic" />
<asp:CustomValidator ID="CodeValidator" runat="server" ControlToValidate="check_codetb" OnServerValidate="CodeValidator_ServerValidate" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<div><asp:CheckBox ID="RememberMe" runat="server" Text="记住我" /></div>
<asp:ImageButton ID="loginbtn" runat="server" AlternateText="登录" OnClick="loginbtn_Click" />
<asp:ImageButton ID="regbtn" runat="server" AlternateText="注册" OnClick="regbtn_Click" CausesValidation="false" />
<uc:MiniFooterControl ID="MiniFooterControl1" runat="server" />
</form>
</body>
</html>
