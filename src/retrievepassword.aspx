<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.retrievepassword" %>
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
<div>emailtb: <sym:TextBox ID="emailtb" runat="server" /></div>
<asp:CustomValidator ID="userNameValiator" runat="server" OnServerValidate="userNameValiator_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<div>codetb: <sym:TextBox ID="codetb" runat="server" /></div>
<asp:CustomValidator ID="codeVal" runat="server" OnServerValidate="codeVal_ServerValidate" ControlToValidate="codetb" ErrorMessage="*" Display="Dynamic" />
<asp:ImageButton ID="nextbtn" runat="server" OnClick="nextbtn_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
