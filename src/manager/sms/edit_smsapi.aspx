<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_smsapi" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>apinametb: <sym:TextBox ID="apinametb" runat="server" /></div>
<div>apicodetb: <sym:TextBox ID="apicodetb" runat="server" /></div>
<div>serviceurltb: <sym:TextBox ID="serviceurltb" runat="server" /></div>
<div>sendparamtb: <sym:TextBox ID="sendparamtb" runat="server" /></div>
<div>sendresulttb: <sym:TextBox ID="sendresulttb" runat="server" /></div>
<div>encodingtb: <sym:TextBox ID="encodingtb" runat="server" /></div>
<div>isDefaultcb: <asp:RadioButtonList ID="isDefaultcb" runat="server" /></div>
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
