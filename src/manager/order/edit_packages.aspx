<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_packages" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>取件申请</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>会员：</th><td><sym:TextBox ID="userNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写会员" /></td></tr>
<tr><th>取件地址：</th><td><sym:TextBox ID="addresstb" runat="server" CanBeNull="必填" ErrorMessage="请填写取件地址" /></td></tr>
<tr><th>邮编：</th><td><sym:TextBox ID="zipcodetb" runat="server" /></td></tr>
<tr><th>联系人：</th><td><sym:TextBox ID="realnametb" runat="server" CanBeNull="必填" ErrorMessage="请填写联系人" /></td></tr>
<tr><th>电话：</th><td><sym:TextBox ID="teltb" runat="server" CanBeNull="必填" ErrorMessage="请填写电话" /></td></tr>
<tr><th>件数：</th><td><sym:TextBox ID="numberstb" runat="server" Text="1" CanBeNull="必填" MinimumValue="1" /></td></tr>
<tr><th>取件时间：</th><td><sym:TextBox ID="besttimetb" runat="server" /></td></tr>
<tr><th>状态：</th><td><asp:RadioButtonList ID="statusIdcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">未处理</asp:ListItem>
<asp:ListItem Value="1">已处理</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
