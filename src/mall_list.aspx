<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.mall_list" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ShopSiteMenuControl.ascx" TagName="ShopSiteMenuControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/SideNavControl.ascx" TagName="SideNavControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<uc:ShopSiteMenuControl ID="ShopSiteMenuControl1" runat="server" />
<uc:SideNavControl ID="SideNavControl1" runat="server" />
<div class="mall"><%= cntList %></div>
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
