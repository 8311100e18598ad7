<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.send_mail" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>roledpl: <sym:DropDownList ID="roledpl" runat="server" /></div>
<div>subjecttb: <sym:TextBox ID="subjecttb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="bodytb" runat="server" />
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
