<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.consultations" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<asp:Repeater ID="ConRep" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<asp:Label ID="userInfo" runat="server" />
<div>msgtb: <sym:TextBox ID="msgtb" runat="server" /></div>
<asp:ImageButton ID="askbtn" runat="server" OnClick="askbtn_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
