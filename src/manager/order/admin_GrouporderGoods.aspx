<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_GrouporderGoods" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="statusL" runat="server" />
<div>goodsnametb: <sym:TextBox ID="goodsnametb" runat="server" /></div>
<div>idtb: <sym:TextBox ID="idtb" runat="server" /></div>
<div>ordernotb: <sym:TextBox ID="ordernotb" runat="server" /></div>
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound" OnRowCreated="cgv_RowCreated">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
</form>
</body>
</html>
