<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.edit_shipping" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>shippingnametb: <sym:TextBox ID="shippingnametb" runat="server" /></div>
<div>supportCODcb: <asp:CheckBox ID="supportCODcb" runat="server" /></div>
<div>printTemplatedpl: <asp:DropDownList ID="printTemplatedpl" runat="server" /></div>
<div>shippingcodetb: <sym:TextBox ID="shippingcodetb" runat="server" /></div>
<div>origindpl: <asp:DropDownList ID="origindpl" runat="server" /></div>
<div>destinationdpl: <asp:DropDownList ID="destinationdpl" runat="server" /></div>
<div>weightdpl: <asp:DropDownList ID="weightdpl" runat="server" /></div>
<div>currencydpl: <asp:DropDownList ID="currencydpl" runat="server" /></div>
<div>weighttb: <sym:TextBox ID="weighttb" runat="server" /></div>
<div>addweighttb: <sym:TextBox ID="addweighttb" runat="server" /></div>
<div>heavyVolumetb: <sym:TextBox ID="heavyVolumetb" runat="server" /></div>
<div>volumePricetb: <sym:TextBox ID="volumePricetb" runat="server" /></div>
<div>minWeighttb: <sym:TextBox ID="minWeighttb" runat="server" /></div>
<div>minPricetb: <sym:TextBox ID="minPricetb" runat="server" /></div>
<div>maxweighttb: <sym:TextBox ID="maxweighttb" runat="server" /></div>
<div>freeWeighttb: <sym:TextBox ID="freeWeighttb" runat="server" /></div>
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>addpricetb: <sym:TextBox ID="addpricetb" runat="server" /></div>
<div>discounttb: <sym:TextBox ID="discounttb" runat="server" /></div>
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>addoptionrb: <asp:RadioButtonList ID="addoptionrb" runat="server" OnSelectedIndexChanged="addoptionrb_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>otherpricetb: <sym:TextBox ID="otherpricetb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="descriptiontb" runat="server" />
<div>mustAgreecb: <asp:CheckBox ID="mustAgreecb" runat="server" /></div>
<div>useRegpointscb: <asp:CheckBox ID="useRegpointscb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="agreementtb" runat="server" />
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
