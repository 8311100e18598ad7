<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.edit_servicesSetting" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>服务设置</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>服务: <asp:Label ID="serviceNameL" runat="server" /></div>
<div>仓库: <asp:Label ID="areaNameL" runat="server" /> <asp:DropDownList ID="warehousedpl" runat="server" /></div>
<table><tr id="descTR" runat="server" visible="false"><td>服务说明:</td><td><asp:Label ID="descL" runat="server" /></td></tr></table>
<div>价格: <sym:TextBox ID="pricetb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>计价单位: <asp:RadioButtonList ID="unitcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">单位重量</asp:ListItem>
<asp:ListItem Value="1">件</asp:ListItem>
<asp:ListItem Value="2">次</asp:ListItem>
</asp:RadioButtonList></div>
<div>状态: <asp:RadioButtonList ID="statuscb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">启用</asp:ListItem>
<asp:ListItem Value="0">停用</asp:ListItem>
</asp:RadioButtonList></div>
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
