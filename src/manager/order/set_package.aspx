<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.set_package" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table><tr id="orderNoTR" runat="server"><td></td></tr></table>
<asp:Label ID="OrderNotb" runat="server" />
<div>shippingdpl: <asp:DropDownList ID="shippingdpl" runat="server" /></div>
<div id="weightL" runat="server"></div>
<asp:HiddenField ID="weighttb" runat="server" />
<asp:HiddenField ID="heavyWeighttb" runat="server" />
<div>shippingPricetb: <sym:TextBox ID="shippingPricetb" runat="server" /></div>
<asp:HiddenField ID="shippingIdtb" runat="server" />
<asp:HiddenField ID="discounttb" runat="server" />
<div>operaterPricetb: <sym:TextBox ID="operaterPricetb" runat="server" /></div>
<asp:Label ID="operateDescL" runat="server" />
<div>optionPricetb: <sym:TextBox ID="optionPricetb" runat="server" /></div>
<div>custodialFeetb: <sym:TextBox ID="custodialFeetb" runat="server" /></div>
<div>servicePricetb: <sym:TextBox ID="servicePricetb" runat="server" /></div>
<div>autopaycb: <asp:RadioButtonList ID="autopaycb" runat="server" /></div>
<table><tr id="aaa" runat="server"><td></td></tr></table>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>paylink: <asp:CheckBox ID="paylink" runat="server" OnCheckedChanged="paylink_CheckedChanged" AutoPostBack="true" /></div>
<div>payLinktb: <sym:TextBox ID="payLinktb" runat="server" /></div>
<asp:HiddenField ID="userMoneytb" runat="server" />
<asp:HiddenField ID="itemListtb" runat="server" />
<asp:HiddenField ID="houseIdtb" runat="server" />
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
