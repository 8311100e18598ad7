<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_focus_code" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table><tr id="txtTR" runat="server"><td></td></tr></table>
<div>codenametb: <sym:TextBox ID="codenametb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>formatcb: <asp:RadioButtonList ID="formatcb" runat="server" /></div>
<div>pagecnttb: <asp:TextBox ID="pagecnttb" runat="server" /></div>
<div>beforecnttb: <sym:TextBox ID="beforecnttb" runat="server" /></div>
<div>aftercnttb: <sym:TextBox ID="aftercnttb" runat="server" /></div>
<div>repeatertb: <sym:TextBox ID="repeatertb" runat="server" /></div>
<div>splittertb: <sym:TextBox ID="splittertb" runat="server" /></div>
<div>maxnumbertb: <sym:TextBox ID="maxnumbertb" runat="server" /></div>
<div>statusIdcb: <asp:RadioButtonList ID="statusIdcb" runat="server" /></div>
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
