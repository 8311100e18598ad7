<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.review" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<uc:ArticleListControl ID="ArticleListControl2" runat="server" />
<uc:ArticleListControl ID="ArticleListControl1" runat="server" />
<asp:Repeater ID="appraiseRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<sym:Pager ID="Pager1" runat="server" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
