<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_sms" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<div>smsnametb: <sym:TextBox ID="smsnametb" runat="server" /></div>
<div>corpidtb: <sym:TextBox ID="corpidtb" runat="server" /></div>
<div>corpwdtb: <sym:TextBox ID="corpwdtb" runat="server" TextMode="Password" /></div>
<div>corpservicetb: <sym:TextBox ID="corpservicetb" runat="server" /></div>
<div>filtertb: <sym:TextBox ID="filtertb" runat="server" /></div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
