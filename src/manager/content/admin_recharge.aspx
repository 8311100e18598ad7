<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.admin_recharge" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>catedpl: <sym:DropDownList ID="catedpl" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>usernametb: <sym:TextBox ID="usernametb" runat="server" /></div>
<div>statusiddpl: <sym:DropDownList ID="statusiddpl" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
