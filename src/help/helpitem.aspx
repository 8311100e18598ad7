<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.help.helpitem" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HelpSideControl.ascx" TagName="HelpSideControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<uc:HelpSideControl ID="HelpSideControl1" runat="server" />
<div class="helpmain">
<h1><%# categoryInfo.CategoryName %></h1>
<div class="helpcnt"><%# Server.HtmlDecode(categoryInfo.Message) %></div>
</div>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
