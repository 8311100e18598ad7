<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_class" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑分类</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr id="ttt" runat="server"><td>上级分类:</td><td><asp:DropDownList ID="classdpl" runat="server" /></td></tr>
<tr><td>分类名称:</td><td><sym:TextBox ID="classnametb" runat="server" CanBeNull="必填" /></td></tr>
<tr id="bb" runat="server"><td>图标:</td><td><asp:Image ID="logo" runat="server" Visible="false" /> <asp:FileUpload ID="logoUp" runat="server" /></td></tr>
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
