<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_linktype" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑链接分类</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>分类名称: <sym:TextBox ID="nametb" runat="server" CanBeNull="必填" /></div>
<div>链接类型: <asp:RadioButtonList ID="linktyperb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不限</asp:ListItem><asp:ListItem Value="1">文字</asp:ListItem><asp:ListItem Value="2">图片</asp:ListItem></asp:RadioButtonList></div>
<div>状态: <asp:RadioButtonList ID="disablerb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">禁用</asp:ListItem><asp:ListItem Value="0" Selected="True">启用</asp:ListItem></asp:RadioButtonList></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></div>
<sym:Button ID="addbtn" runat="server" Text="保存" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
