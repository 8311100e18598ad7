<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_link" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>typedpl: <sym:DropDownList ID="typedpl" runat="server" /></div>
<div>linktypecb: <asp:RadioButtonList ID="linktypecb" runat="server" OnSelectedIndexChanged="linktypecb_SelectedIndexChanged" AutoPostBack="true" /></div>
<table><tr id="txtTR" runat="server"><td></td></tr></table>
<div>linknametb: <sym:TextBox ID="linknametb" runat="server" /></div>
<table><tr id="logoTR" runat="server"><td></td></tr></table>
<asp:Image ID="logoImg" runat="server" />
<div>logoUp: <asp:FileUpload ID="logoUp" runat="server" /></div>
<div>linkurltb: <sym:TextBox ID="linkurltb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>nametb: <sym:TextBox ID="nametb" runat="server" /></div>
<div>qqtb: <sym:TextBox ID="qqtb" runat="server" /></div>
<div>connectstb: <sym:TextBox ID="connectstb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
<div>indefaulttb: <asp:RadioButtonList ID="indefaulttb" runat="server" /></div>
<div>passedrb: <asp:RadioButtonList ID="passedrb" runat="server" /></div>
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
