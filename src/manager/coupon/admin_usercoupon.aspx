<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.admin_usercoupon" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>owertb: <sym:TextBox ID="owertb" runat="server" /></div>
<div>usertb: <sym:TextBox ID="usertb" runat="server" /></div>
<div>coupondpl: <sym:DropDownList ID="coupondpl" runat="server" /></div>
<div>sntb: <sym:TextBox ID="sntb" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
