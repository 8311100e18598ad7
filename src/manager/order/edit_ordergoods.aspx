<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_ordergoods" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>userIdtb: <sym:TextBox ID="userIdtb" runat="server" /></div>
<div id="chooseUserSp" runat="server"></div>
<div>userNametb: <sym:TextBox ID="userNametb" runat="server" /></div>
<asp:Literal ID="chooseUser" runat="server" />
<div>ogStorageNotb: <sym:TextBox ID="ogStorageNotb" runat="server" /></div>
<div>shippingNamedpl: <asp:DropDownList ID="shippingNamedpl" runat="server" /></div>
<table><tr id="telTr" runat="server"><td></td></tr></table>
<div>shippingTeltb: <sym:TextBox ID="shippingTeltb" runat="server" /></div>
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<div>salerdpl: <asp:DropDownList ID="salerdpl" runat="server" /></div>
<div>salerNumbertb: <sym:TextBox ID="salerNumbertb" runat="server" /></div>
<div>lengthtb: <sym:TextBox ID="lengthtb" runat="server" /></div>
<div>widthtb: <sym:TextBox ID="widthtb" runat="server" /></div>
<div>heighttb: <sym:TextBox ID="heighttb" runat="server" /></div>
<div>weighttb: <sym:TextBox ID="weighttb" runat="server" /></div>
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<table><tr id="quantityTr" runat="server"><td></td></tr></table>
<asp:Label ID="quantityL" runat="server" />
<table><tr id="goodsNameTr" runat="server"><td></td></tr></table>
<div>goodsNametb: <sym:TextBox ID="goodsNametb" runat="server" /></div>
<table><tr id="attrTr" runat="server"><td></td></tr></table>
<div>AttributeL: <sym:TextBox ID="AttributeL" runat="server" /></div>
<table><tr id="remarkTr" runat="server"><td></td></tr></table>
<div>Remarktb: <sym:TextBox ID="Remarktb" runat="server" /></div>
<div>enumIddpl: <asp:DropDownList ID="enumIddpl" runat="server" /></div>
<div>locationtb: <sym:TextBox ID="locationtb" runat="server" /></div>
<div>isProblemcb: <asp:CheckBox ID="isProblemcb" runat="server" /></div>
<div>statuscb: <asp:RadioButtonList ID="statuscb" runat="server" /></div>
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:Panel ID="opPanel" runat="server" />
<asp:HiddenField ID="idtb" runat="server" />
<sym:Button ID="backbtn2" runat="server" Text="backbtn2" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
