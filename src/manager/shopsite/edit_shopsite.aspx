<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shopsite.edit_shopsite" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>classdpl: <asp:DropDownList ID="classdpl" runat="server" /></div>
<asp:Image ID="logoImg" runat="server" />
<div>logoUp: <asp:FileUpload ID="logoUp" runat="server" /></div>
<div>siteurltb: <sym:TextBox ID="siteurltb" runat="server" /></div>
<div>sitenametb: <sym:TextBox ID="sitenametb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
