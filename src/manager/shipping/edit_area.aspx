<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.edit_area" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑区域</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>上级区域: <sym:DropDownList ID="Parentdpl" runat="server" OnSelectedIndexChanged="Parentdpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>区域分组: <sym:DropDownList ID="areagroupdpl" runat="server" /></div>
<div>区域名称: <sym:TextBox ID="Nametb" runat="server" CanBeNull="必填" MaxLength="50" /></div>
<div>加粗: <asp:CheckBox ID="boldcb" runat="server" /></div>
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
