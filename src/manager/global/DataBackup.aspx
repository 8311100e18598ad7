<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.DataBackup" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<sym:Button ID="backbtn" runat="server" Text="backbtn" />
<sym:Button ID="bkbtn" runat="server" Text="bkbtn" OnClick="bkbtn_Click" />
<div>backuppath: <sym:TextBox ID="backuppath" runat="server" /></div>
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
