<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.reg_info" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="domainL" runat="server" />
<div>registeFortb: <sym:TextBox ID="registeFortb" runat="server" /></div>
<div>registekeytb: <sym:TextBox ID="registekeytb" runat="server" /></div>
<sym:Button ID="createbtn" runat="server" Text="createbtn" OnClick="createbtn_Click" />
<div>sntb: <sym:TextBox ID="sntb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
