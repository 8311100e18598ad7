<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.help.edit_help" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>catelistdpl: <asp:DropDownList ID="catelistdpl" runat="server" /></div>
<div>categoryNametb: <sym:TextBox ID="categoryNametb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>Linkurltb: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>displaycb: <asp:CheckBoxList ID="displaycb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="messagetb" runat="server" />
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
