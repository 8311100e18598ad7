<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_focus" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>categorydpl: <sym:DropDownList ID="categorydpl" runat="server" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<table><tr id="txtTR" runat="server"><td></td></tr></table>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<asp:HiddenField ID="thumbtb" runat="server" />
<table><tr id="logoTR" runat="server"><td></td></tr></table>
<div>FileUpload1: <asp:FileUpload ID="FileUpload1" runat="server" /></div>
<asp:RequiredFieldValidator ID="NeedImg" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<asp:HiddenField ID="OldImg" runat="server" />
<asp:Literal ID="HitInfo" runat="server" />
<div>linkurltb: <sym:TextBox ID="linkurltb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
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
