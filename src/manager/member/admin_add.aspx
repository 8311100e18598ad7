<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_add" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>管理员名:</td><td><sym:TextBox ID="adminNametb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>署名:</td><td><sym:TextBox ID="authorNametb" runat="server" /></td></tr>
<tr><td>密码:</td><td><sym:TextBox ID="adminPwdtb" runat="server" TextMode="Password" CanBeNull="必填" /><asp:HiddenField ID="oldtb" runat="server" /></td></tr>
<tr><td>管理组:</td><td><sym:DropDownList ID="adminRoledpl" runat="server" /></td></tr>
<tr id="abc" runat="server"><td>管理栏目:</td><td><asp:ListBox ID="categorylist" runat="server" SelectionMode="Multiple" /></td></tr>
<tr><td>真实姓名:</td><td><sym:TextBox ID="realnametb" runat="server" /></td></tr>
<tr><td>邮箱:</td><td><sym:TextBox ID="emailtb" runat="server" /></td></tr>
<tr><td>识别码:</td><td><sym:TextBox ID="SequCodetb" runat="server" /></td></tr>
<tr><td>显示为客服:</td><td><asp:RadioButtonList ID="isShowcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
<asp:ListItem Value="1">是</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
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
