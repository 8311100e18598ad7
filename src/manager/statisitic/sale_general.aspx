<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.statisitic.sale_general" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>starttb: <sym:TextBox ID="starttb" runat="server" /></div>
<div>endtb: <sym:TextBox ID="endtb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:LinkButton ID="createExcelbtn" runat="server" Text="createExcelbtn" OnClick="createExcelbtn_Click" />
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
