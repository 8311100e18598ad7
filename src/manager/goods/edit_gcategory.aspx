<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_gcategory" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑商品分类</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>上级分类: <sym:DropDownList ID="catedpl" runat="server" /></div>
<div>分类名称: <sym:TextBox ID="categorynametb" runat="server" CanBeNull="必填" ErrorMessage="请填写分类名称" /></div>
<div>关键字: <sym:TextBox ID="keytb" runat="server" /></div>
<div>描述: <sym:TextBox ID="desctb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>链接地址: <sym:TextBox ID="linkurltb" runat="server" /></div>
<div>显示位置: <asp:CheckBoxList ID="positioncb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="top">顶部菜单</asp:ListItem>
<asp:ListItem Value="side">侧边菜单</asp:ListItem>
</asp:CheckBoxList></div>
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
