<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_smsTemplate" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="codeTypeL" runat="server" />
<div>templateCodedpl: <sym:DropDownList ID="templateCodedpl" runat="server" /></div>
<asp:Label ID="tags" runat="server" />
<div>tagstb: <asp:TextBox ID="tagstb" runat="server" /></div>
<div>maildesctb: <sym:TextBox ID="maildesctb" runat="server" /></div>
<asp:Label ID="maildescL" runat="server" />
<div>sujecttb: <sym:TextBox ID="sujecttb" runat="server" /></div>
<div>msgtb: <sym:TextBox ID="msgtb" runat="server" /></div>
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
