<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.statisitic.order_stats" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:LinkButton ID="createExcelbtn" runat="server" Text="createExcelbtn" OnClick="createExcelbtn_Click" />
<div>starttimetb: <sym:TextBox ID="starttimetb" runat="server" /></div>
<div>endtimetb: <sym:TextBox ID="endtimetb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
</form>
</body>
</html>
