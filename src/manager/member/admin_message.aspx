<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_message" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:HiddenField ID="idstb" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
