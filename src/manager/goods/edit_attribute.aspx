<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_attribute" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑商品属性</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>所属类型:</td><td><sym:DropDownList ID="typeiddpl" runat="server" OnSelectedIndexChanged="typeiddpl_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
<tr><td>属性分组:</td><td><sym:DropDownList ID="groupiddpl" runat="server" /></td></tr>
<tr><td>属性名称:</td><td><sym:TextBox ID="attrNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写属性名称" /></td></tr>
<tr><td>录入方式:</td><td><asp:RadioButtonList ID="InputTypecb" runat="server" OnSelectedIndexChanged="InputTypecb_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">手工录入</asp:ListItem>
<asp:ListItem Value="1">从下面的列表中选择</asp:ListItem>
<asp:ListItem Value="2">多行文本框</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr id="valueTR" runat="server" visible="false"><td>可选值列表:</td><td>
<div>格式: <asp:DropDownList ID="formatTypedpl" runat="server"><asp:ListItem Value="nvarchar">文本（每行一个值）</asp:ListItem><asp:ListItem Value="color">颜色（每行一个：颜色代码|名称）</asp:ListItem></asp:DropDownList></div>
<sym:TextBox ID="AttrValuetb" runat="server" TextMode="MultiLine" Rows="6" Columns="40" /></td></tr>
<tr><td>能否检索:</td><td><asp:RadioButtonList ID="SearchIscb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">不需要检索</asp:ListItem>
<asp:ListItem Value="1">关键字检索</asp:ListItem>
<asp:ListItem Value="2">范围检索</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>相同属性值的商品是否关联:</td><td><asp:RadioButtonList ID="IsLinkedcb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
<asp:ListItem Value="1">是</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>属性类型:</td><td><asp:RadioButtonList ID="AttrTypecb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">唯一属性</asp:ListItem>
<asp:ListItem Value="1">单选规格</asp:ListItem>
<asp:ListItem Value="2">复选规格</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></td></tr>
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
