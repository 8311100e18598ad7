<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.yeepay._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="p3_Amt" runat="server" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
