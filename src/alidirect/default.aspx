<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.alidirect._default" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="aliorder" runat="server" />
<input type="text" id="alimoney" runat="server" />
<textarea id="alibody" runat="server"></textarea>
<input type="hidden" id="orderIdtb" runat="server" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
