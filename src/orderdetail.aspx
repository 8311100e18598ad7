<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.orderdetail" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="deliveryRp" runat="server">
</asp:GridView>
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<asp:Label ID="totalPrice" runat="server" />
<asp:Label ID="payedPrice" runat="server" />
<asp:Label ID="totalPrice2" runat="server" />
<asp:Label ID="payedPrice2" runat="server" />
<asp:GridView ID="LogView" runat="server">
</asp:GridView>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
