<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.ask.admin_ask" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>orderNotb: <sym:TextBox ID="orderNotb" runat="server" /></div>
<div>shippingNotb: <sym:TextBox ID="shippingNotb" runat="server" /></div>
<div>orderGoodsNotb: <sym:TextBox ID="orderGoodsNotb" runat="server" /></div>
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
