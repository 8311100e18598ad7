<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_partner" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>partnernametb: <sym:TextBox ID="partnernametb" runat="server" /></div>
<div>partnercodetb: <sym:TextBox ID="partnercodetb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>actionurltb: <sym:TextBox ID="actionurltb" runat="server" /></div>
<div>methodcb: <asp:RadioButtonList ID="methodcb" runat="server" /></div>
<div>paramlisttb: <sym:TextBox ID="paramlisttb" runat="server" /></div>
<div>encodingcb: <asp:RadioButtonList ID="encodingcb" runat="server" /></div>
<div>fromwheretb: <sym:TextBox ID="fromwheretb" runat="server" /></div>
<div>towheretb: <sym:TextBox ID="towheretb" runat="server" /></div>
<div>quantitytb: <sym:TextBox ID="quantitytb" runat="server" /></div>
<div>statustb: <sym:TextBox ID="statustb" runat="server" /></div>
<div>deliverytb: <sym:TextBox ID="deliverytb" runat="server" /></div>
<div>signedtb: <sym:TextBox ID="signedtb" runat="server" /></div>
<div>itemlisttb: <sym:TextBox ID="itemlisttb" runat="server" /></div>
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
