<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.chinabank._default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="v_amount" runat="server" />
</form>
</body>
</html>
