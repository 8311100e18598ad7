<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.edit_delivery" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>orderNotb: <sym:TextBox ID="orderNotb" runat="server" /></div>
<asp:HiddenField ID="orderIdtb" runat="server" />
<asp:Literal ID="chooseOrder" runat="server" />
<div>userNametb: <sym:TextBox ID="userNametb" runat="server" /></div>
<asp:HiddenField ID="userIdtb" runat="server" />
<asp:Literal ID="chooseUser" runat="server" />
<div>shippingNamedpl: <asp:DropDownList ID="shippingNamedpl" runat="server" /></div>
<div>deliverynotb: <sym:TextBox ID="deliverynotb" runat="server" /></div>
<div>shiptotb: <sym:TextBox ID="shiptotb" runat="server" /></div>
<div>idCardtb: <sym:TextBox ID="idCardtb" runat="server" /></div>
<div>idPositiveUp: <asp:FileUpload ID="idPositiveUp" runat="server" /></div>
<asp:Image ID="idImage" runat="server" />
<div>idObverseUp: <asp:FileUpload ID="idObverseUp" runat="server" /></div>
<asp:Image ID="idoImg" runat="server" />
<div>companytb: <sym:TextBox ID="companytb" runat="server" /></div>
<div>licenseUp: <asp:FileUpload ID="licenseUp" runat="server" /></div>
<asp:Image ID="licenseImg" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>countrydpl: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>provincedpl: <sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>emailtb: <sym:TextBox ID="emailtb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>mobiletb: <sym:TextBox ID="mobiletb" runat="server" /></div>
<div>insureFeetb: <sym:TextBox ID="insureFeetb" runat="server" /></div>
<div>shippingFeetb: <sym:TextBox ID="shippingFeetb" runat="server" /></div>
<div>statuscb: <asp:RadioButtonList ID="statuscb" runat="server" /></div>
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
