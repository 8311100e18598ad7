<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_user" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>codoNotb: <sym:TextBox ID="codoNotb" runat="server" /></div>
<asp:Label ID="userMoneyL" runat="server" />
<div>passwordtb: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" /></div>
<div>passwordtb0: <sym:TextBox ID="passwordtb0" runat="server" TextMode="Password" /></div>
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>emailtb: <sym:TextBox ID="emailtb" runat="server" /></div>
<div>NewsLetterlcb: <asp:CheckBox ID="NewsLetterlcb" runat="server" /></div>
<div>asktb: <sym:TextBox ID="asktb" runat="server" /></div>
<div>ansowertb: <sym:TextBox ID="ansowertb" runat="server" /></div>
<div>scoretb: <sym:TextBox ID="scoretb" runat="server" /></div>
<div>qqtb: <sym:TextBox ID="qqtb" runat="server" /></div>
<div>icqtb: <sym:TextBox ID="icqtb" runat="server" /></div>
<div>alipaytb: <sym:TextBox ID="alipaytb" runat="server" /></div>
<div>alipayHoldertb: <sym:TextBox ID="alipayHoldertb" runat="server" /></div>
<div>weixintb: <sym:TextBox ID="weixintb" runat="server" /></div>
<div>msntb: <sym:TextBox ID="msntb" runat="server" /></div>
<div>rolelist: <sym:DropDownList ID="rolelist" runat="server" /></div>
<div>typeidcb: <asp:RadioButtonList ID="typeidcb" runat="server" /></div>
<asp:Label ID="referencerL" runat="server" />
<asp:HiddenField ID="referencer" runat="server" />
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
