<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_integrate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div>APIKeytb: <sym:TextBox ID="APIKeytb" runat="server" /></div>
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<div>discuzConnectstringtb: <sym:TextBox ID="discuzConnectstringtb" runat="server" /></div>
<table><tr id="discuzNt01" runat="server"><td></td></tr></table>
<table><tr id="discuzNt02" runat="server"><td></td></tr></table>
<table><tr id="discuzNt03" runat="server"><td></td></tr></table>
<table><tr id="discuzNt04" runat="server"><td></td></tr></table>
<table><tr id="discuzNt05" runat="server"><td></td></tr></table>
<table><tr id="discuzNt06" runat="server"><td></td></tr></table>
<div>discuzNtcb: <asp:RadioButtonList ID="discuzNtcb" runat="server" OnSelectedIndexChanged="discuzNtcb_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>DiscuzNtdbtyp: <asp:RadioButtonList ID="DiscuzNtdbtyp" runat="server" /></div>
<div>DiscuzNTUrltb: <sym:TextBox ID="DiscuzNTUrltb" runat="server" /></div>
<sym:Button ID="getbtn" runat="server" Text="getbtn" OnClick="getbtn_Click" />
<div>SecrectKeytb: <sym:TextBox ID="SecrectKeytb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
<div>tablefixtb: <sym:TextBox ID="tablefixtb" runat="server" /></div>
<div>topicIdtb: <sym:TextBox ID="topicIdtb" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
