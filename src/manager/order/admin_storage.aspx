<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_storage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<div>codeNotb: <sym:TextBox ID="codeNotb" runat="server" /></div>
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>locationtb: <sym:TextBox ID="locationtb" runat="server" /></div>
<div>starttb: <sym:TextBox ID="starttb" runat="server" /></div>
<div>endtb: <sym:TextBox ID="endtb" runat="server" /></div>
<div>isProblemcb: <asp:CheckBox ID="isProblemcb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:HiddenField ID="idstb" runat="server" />
<sym:Button ID="rkbtn" runat="server" Text="rkbtn" OnClick="rkbtn_Click" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
