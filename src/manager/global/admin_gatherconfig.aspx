<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_gatherconfig" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server" OnDataBinding="cgv_DataBinding" OnRowCommand="cgv_RowCommand" OnRowDataBound="cgv_RowDataBound">
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
