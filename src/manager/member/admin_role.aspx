<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_role" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" OnRowCommand="dataView_RowCommand" OnRowDataBound="dataView_RowDataBound">
</asp:GridView>
</form>
</body>
</html>
