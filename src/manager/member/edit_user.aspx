<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_user" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑会员</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>用户名: <sym:TextBox ID="usernametb" runat="server" CanBeNull="必填" /></div>
<div>库位号: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>会员编号: <sym:TextBox ID="codoNotb" runat="server" /></div>
<div>余额: <asp:Label ID="userMoneyL" runat="server" /></div>
<div>密码: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" CanBeNull="必填" /></div>
<div>确认密码: <sym:TextBox ID="passwordtb0" runat="server" TextMode="Password" CanBeNull="必填" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="passwordtb0" ControlToCompare="passwordtb" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<div>邮箱: <sym:TextBox ID="emailtb" runat="server" CanBeNull="必填" /></div>
<div>订阅邮件: <asp:CheckBox ID="NewsLetterlcb" runat="server" /></div>
<div>密码问题: <sym:TextBox ID="asktb" runat="server" CanBeNull="必填" /></div>
<div>问题答案: <sym:TextBox ID="ansowertb" runat="server" CanBeNull="必填" /></div>
<div>积分: <sym:TextBox ID="scoretb" runat="server" /></div>
<div>QQ: <sym:TextBox ID="qqtb" runat="server" /></div>
<div>ICQ: <sym:TextBox ID="icqtb" runat="server" /></div>
<div>支付宝: <sym:TextBox ID="alipaytb" runat="server" /></div>
<div>支付宝户名: <sym:TextBox ID="alipayHoldertb" runat="server" /></div>
<div>微信: <sym:TextBox ID="weixintb" runat="server" /></div>
<div>MSN: <sym:TextBox ID="msntb" runat="server" /></div>
<div>会员组: <sym:DropDownList ID="rolelist" runat="server" /></div>
<div>会员类型: <asp:RadioButtonList ID="typeidcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">个人用户</asp:ListItem>
<asp:ListItem Value="1">企业用户</asp:ListItem>
</asp:RadioButtonList></div>
<div>推荐人: <asp:Label ID="referencerL" runat="server" /></div>
<asp:HiddenField ID="referencer" runat="server" />
<sym:Button ID="setbtn" runat="server" Text="保存" OnClick="setbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
