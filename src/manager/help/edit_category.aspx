<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.help.edit_category" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<FCKeditorV2:FCKeditor ID="messagetb" runat="server" />
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<div>displaycb: <asp:CheckBoxList ID="displaycb" runat="server" /></div>
<div>categoryNametb: <sym:TextBox ID="categoryNametb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>channelLogoUp: <asp:FileUpload ID="channelLogoUp" runat="server" /></div>
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:Image ID="channelLogo" runat="server" />
<div>Linkurltb: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
