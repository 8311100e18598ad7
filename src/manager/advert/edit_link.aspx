<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_link" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑链接</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<table>
<tr><td>分类:</td><td><sym:DropDownList ID="typedpl" runat="server" /></td></tr>
<tr><td>链接类型:</td><td><asp:RadioButtonList ID="linktypecb" runat="server" OnSelectedIndexChanged="linktypecb_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不限</asp:ListItem><asp:ListItem Value="1">文字</asp:ListItem><asp:ListItem Value="2">图片</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="txtTR" runat="server"><td>链接名称:</td><td><sym:TextBox ID="linknametb" runat="server" CanBeNull="必填" /></td></tr>
<tr id="logoTR" runat="server"><td>Logo:</td><td><asp:Image ID="logoImg" runat="server" Visible="false" /> <asp:FileUpload ID="logoUp" runat="server" /></td></tr>
<tr><td>链接地址:</td><td><sym:TextBox ID="linkurltb" runat="server" CanBeNull="必填" Columns="50" /></td></tr>
<tr><td>说明:</td><td><sym:TextBox ID="desctb" runat="server" Columns="50" /></td></tr>
<tr><td>联系人:</td><td><sym:TextBox ID="nametb" runat="server" /></td></tr>
<tr><td>QQ:</td><td><sym:TextBox ID="qqtb" runat="server" /></td></tr>
<tr><td>联系方式:</td><td><sym:TextBox ID="connectstb" runat="server" /></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></td></tr>
<tr><td>首页显示:</td><td><asp:RadioButtonList ID="indefaulttb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>审核:</td><td><asp:RadioButtonList ID="passedrb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">通过</asp:ListItem><asp:ListItem Value="0">未通过</asp:ListItem></asp:RadioButtonList></td></tr>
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
