<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_order" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>ordernotb: <sym:TextBox ID="ordernotb" runat="server" /></div>
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<div>paystatusdpl: <sym:DropDownList ID="paystatusdpl" runat="server" /></div>
<div>shippingeddpl: <sym:DropDownList ID="shippingeddpl" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<div>printStatusdpl: <sym:DropDownList ID="printStatusdpl" runat="server" /></div>
<div>shippingdpl: <sym:DropDownList ID="shippingdpl" runat="server" /></div>
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>starttb: <sym:TextBox ID="starttb" runat="server" /></div>
<div>endtb: <sym:TextBox ID="endtb" runat="server" /></div>
<div>shipTotb: <sym:TextBox ID="shipTotb" runat="server" /></div>
<div>deliveryNotb: <sym:TextBox ID="deliveryNotb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowDataBound="cgv_RowDataBound">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<div>othercb: <asp:CheckBoxList ID="othercb" runat="server" /></div>
<sym:Button ID="sendbtn" runat="server" Text="sendbtn" OnClick="sendbtn_Click" />
<sym:Button ID="exportbtn" runat="server" Text="exportbtn" OnClick="exportbtn_Click" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
