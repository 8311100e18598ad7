<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_orderservice" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="attListtb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="recordnoL" runat="server" />
<asp:HyperLink ID="shippingorderL" runat="server" />
<asp:Label ID="housenameL" runat="server" />
<asp:Label ID="serviceNameL" runat="server" />
<table><tr id="checkTr" runat="server"><td></td></tr></table>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<table><tr id="photoTr" runat="server"><td></td></tr></table>
<asp:Literal ID="attListL" runat="server" />
<table><tr id="refundTr" runat="server"><td></td></tr></table>
<div>refundcb: <asp:RadioButtonList ID="refundcb" runat="server" /></div>
<asp:Label ID="weightL" runat="server" />
<asp:Label ID="servicePriceL" runat="server" />
<asp:Label ID="descriptionL" runat="server" />
<asp:Label ID="userInfoL" runat="server" />
<asp:Label ID="addTimeL" runat="server" />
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
