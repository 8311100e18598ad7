<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_adminRole" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑管理组</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>组ID:</td><td><sym:TextBox ID="rankidtb" runat="server" CanBeNull="必填" MinimumValue="1" /> <asp:Literal ID="existIds" runat="server" />组ID不可重复。</td></tr>
<tr><td>组名:</td><td><sym:TextBox ID="rolenametb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>全部权限:</td><td><asp:CheckBox ID="admin_allPowertb" runat="server" /> <asp:Label ID="admin_allPowerlb" runat="server" Text="admin_allPower" /></td></tr>
<tr><td>栏目全部权限:</td><td><asp:CheckBox ID="admin_categorycb" runat="server" /></td></tr>
<tr><td>栏目权限:</td><td><asp:CheckBoxList ID="adminCategorycb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="category_list">栏目列表</asp:ListItem>
<asp:ListItem Value="category_add">添加栏目</asp:ListItem>
<asp:ListItem Value="category_edit">编辑栏目</asp:ListItem>
<asp:ListItem Value="category_del">删除栏目</asp:ListItem>
<asp:ListItem Value="item_manager">内容管理</asp:ListItem>
</asp:CheckBoxList></td></tr>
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
