<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.admin_selOrder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>keywordtb: <sym:TextBox ID="keywordtb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<asp:GridView ID="dataView" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
