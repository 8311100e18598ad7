<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.AdvancePaymentAdd" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table><tr id="tb1" runat="server"><td></td></tr></table>
<div>nametb: <sym:TextBox ID="nametb" runat="server" /></div>
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<div>amounttb: <sym:TextBox ID="amounttb" runat="server" /></div>
<table><tr id="tb3" runat="server"><td></td></tr></table>
<div>paymentdpl: <sym:DropDownList ID="paymentdpl" runat="server" /></div>
<table><tr id="tb4" runat="server"><td></td></tr></table>
<div>typecb: <asp:RadioButtonList ID="typecb" runat="server" /></div>
<div>adminNotetb: <sym:TextBox ID="adminNotetb" runat="server" /></div>
<table><tr id="tb5" runat="server"><td></td></tr></table>
<div>usernotetb: <sym:TextBox ID="usernotetb" runat="server" /></div>
<div>ispayedrb: <asp:RadioButtonList ID="ispayedrb" runat="server" /></div>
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
