<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_admin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" OnRowCommand="dataView_RowCommand">
</asp:GridView>
</form>
</body>
</html>
