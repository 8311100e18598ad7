<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_delivery" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>shippingdpl: <asp:DropDownList ID="shippingdpl" runat="server" /></div>
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<div>paystatusdpl: <sym:DropDownList ID="paystatusdpl" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<div>useridtb: <sym:TextBox ID="useridtb" runat="server" /></div>
<div>starttb: <sym:TextBox ID="starttb" runat="server" /></div>
<div>endtb: <sym:TextBox ID="endtb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="sendbtn" runat="server" Text="sendbtn" OnClick="sendbtn_Click" />
<sym:Button ID="exportbtn" runat="server" Text="exportbtn" OnClick="exportbtn_Click" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
