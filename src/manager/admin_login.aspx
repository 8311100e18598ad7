<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<div>用户名: <sym:TextBox ID="usernametb" runat="server" /></div>
<div>密码: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" /></div>
<div>验证码: <sym:TextBox ID="verfiycodetb" runat="server" /> <img src="inc/check_code.aspx" alt="" />
<asp:CustomValidator ID="VerfiyCodeValidator" runat="server" ControlToValidate="verfiycodetb" ValidateEmptyText="true" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<asp:ImageButton ID="loginbtn" runat="server" AlternateText="登录" OnClick="loginbtn_Click" />
<asp:Literal ID="Msg" runat="server" />
</form>
</body>
</html>
