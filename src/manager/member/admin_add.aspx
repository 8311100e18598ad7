<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_add" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>adminNametb: <sym:TextBox ID="adminNametb" runat="server" /></div>
<div>authorNametb: <sym:TextBox ID="authorNametb" runat="server" /></div>
<div>adminPwdtb: <sym:TextBox ID="adminPwdtb" runat="server" TextMode="Password" /></div>
<asp:HiddenField ID="oldtb" runat="server" />
<div>adminRoledpl: <sym:DropDownList ID="adminRoledpl" runat="server" /></div>
<table><tr id="abc" runat="server"><td></td></tr></table>
<div>categorylist: <asp:ListBox ID="categorylist" runat="server" /></div>
<div>realnametb: <sym:TextBox ID="realnametb" runat="server" /></div>
<div>emailtb: <sym:TextBox ID="emailtb" runat="server" /></div>
<div>SequCodetb: <sym:TextBox ID="SequCodetb" runat="server" /></div>
<div>isShowcb: <asp:RadioButtonList ID="isShowcb" runat="server" /></div>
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
