<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.edit_templates" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑模板</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>模板名称: <sym:TextBox ID="nametb" runat="server" CanBeNull="必填" /></div>
<div>模板目录: <sym:TextBox ID="foldertb" runat="server" CanBeNull="必填" /></div>
<div>说明: <sym:TextBox ID="desctb" runat="server" /></div>
<div>版权: <sym:TextBox ID="copyrighttb" runat="server" /></div>
<asp:HiddenField ID="isdeftb" runat="server" />
<table><tr id="abc" runat="server"><td>同时入库:</td><td><asp:CheckBox ID="putstorecb" runat="server" /></td></tr></table>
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
