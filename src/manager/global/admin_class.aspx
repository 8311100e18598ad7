<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_class" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand">
</asp:GridView>
</form>
</body>
</html>
