<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_brand" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>brandNametb: <sym:TextBox ID="brandNametb" runat="server" /></div>
<div>typecb: <asp:CheckBoxList ID="typecb" runat="server" /></div>
<div>brandurltb: <sym:TextBox ID="brandurltb" runat="server" /></div>
<div>brandlogotb: <sym:TextBox ID="brandlogotb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="desctb" runat="server" />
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
