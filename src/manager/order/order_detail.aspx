<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.order_detail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<asp:Literal ID="payTime" runat="server" />
<asp:Literal ID="payInfo" runat="server" />
<asp:GridView ID="LogView" runat="server">
</asp:GridView>
</form>
</body>
</html>
