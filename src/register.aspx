<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.register" %>
<%@ Register Src="~/include/control/MiniHeaderControl.ascx" TagName="MiniHeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/MiniFooterControl.ascx" TagName="MiniFooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHeaderControl ID="MiniHeaderControl1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>电子邮箱: <asp:TextBox ID="emailtb" runat="server" />
<asp:CustomValidator ID="emailVerfiy" runat="server" ControlToValidate="emailtb" ValidateEmptyText="true" OnServerValidate="emailVerfiy_ServerValidate" ErrorMessage="邮箱格式不正确或已被注册" Display="Dynamic" /></div>
<div>用户名: <asp:TextBox ID="userNametb" runat="server" />
<asp:CustomValidator ID="NameValidator" runat="server" ControlToValidate="userNametb" ValidateEmptyText="true" OnServerValidate="NameValidator_ServerValidate" ErrorMessage="用户名不可用" Display="Dynamic" />
<asp:Label ID="username_info" runat="server" /></div>
<div>密码: <asp:TextBox ID="passwordtb" runat="server" TextMode="Password" />
<asp:CustomValidator ID="passwordVerfiy" runat="server" ControlToValidate="passwordtb" ValidateEmptyText="true" OnServerValidate="passwordVerfiy_ServerValidate" ErrorMessage="请输入密码" Display="Dynamic" /></div>
<div>确认密码: <asp:TextBox ID="confirm_passwordtb" runat="server" TextMode="Password" />
<asp:CustomValidator ID="confirmPasswordVerfiy" runat="server" ControlToValidate="confirm_passwordtb" ValidateEmptyText="true" OnServerValidate="confirmPasswordVerfiy_ServerValidate" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<div>验证码: <asp:TextBox ID="check_codetb" runat="server" /> <img src="/include/VerifyCode.aspx" alt="" />
<asp:CustomValidator ID="CodeValidator" runat="server" ControlToValidate="check_codetb" ValidateEmptyText="true" OnServerValidate="CodeValidator_ServerValidate" Display="Dynamic" />
<asp:Label ID="check_code_info" runat="server" /></div>
<div id="Agreement" runat="server"></div>
<asp:ImageButton ID="regBtn" runat="server" AlternateText="注册" OnClick="regBtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<asp:Literal ID="HintInfo" runat="server" />
<asp:ImageButton ID="backbtn" runat="server" AlternateText="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
<uc:MiniFooterControl ID="MiniFooterControl1" runat="server" />
</form>
</body>
</html>
