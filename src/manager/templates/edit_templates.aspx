<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.edit_templates" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>nametb: <sym:TextBox ID="nametb" runat="server" /></div>
<div>foldertb: <sym:TextBox ID="foldertb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>copyrighttb: <sym:TextBox ID="copyrighttb" runat="server" /></div>
<asp:HiddenField ID="isdeftb" runat="server" />
<table><tr id="abc" runat="server"><td></td></tr></table>
<div>putstorecb: <asp:CheckBox ID="putstorecb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
