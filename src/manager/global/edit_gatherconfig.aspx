<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_gatherconfig" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>catedpl: <sym:DropDownList ID="catedpl" runat="server" /></div>
<div>typeidcb: <asp:RadioButtonList ID="typeidcb" runat="server" /></div>
<div>sitenametb: <sym:TextBox ID="sitenametb" runat="server" /></div>
<div>isfreecb: <asp:CheckBox ID="isfreecb" runat="server" /></div>
<div>domaintb: <sym:TextBox ID="domaintb" runat="server" /></div>
<div>productUrltb: <sym:TextBox ID="productUrltb" runat="server" /></div>
<div>logotb: <sym:TextBox ID="logotb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>encodingtb: <sym:TextBox ID="encodingtb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
<div>statusidcb: <asp:RadioButtonList ID="statusidcb" runat="server" /></div>
<div>shopkeepertb: <sym:TextBox ID="shopkeepertb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>coverimagetb: <sym:TextBox ID="coverimagetb" runat="server" /></div>
<div>shippingPricetb: <sym:TextBox ID="shippingPricetb" runat="server" /></div>
<div>currentDisttb: <sym:TextBox ID="currentDisttb" runat="server" /></div>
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
