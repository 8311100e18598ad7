<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.payment.edit_payment" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>paymentnametb: <sym:TextBox ID="paymentnametb" runat="server" /></div>
<div>gatewaydpl: <asp:DropDownList ID="gatewaydpl" runat="server" OnSelectedIndexChanged="gatewaydpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<asp:Literal ID="payImg" runat="server" />
<table><tr id="merchantcodeTR" runat="server"><td></td></tr></table>
<div>MerchantCodetb: <sym:TextBox ID="MerchantCodetb" runat="server" /></div>
<table><tr id="EmailTR" runat="server"><td></td></tr></table>
<div>Emailtb: <sym:TextBox ID="Emailtb" runat="server" /></div>
<table><tr id="SecretKeyTR" runat="server"><td></td></tr></table>
<div>SecretKeytb: <sym:TextBox ID="SecretKeytb" runat="server" /></div>
<table><tr id="secondKeyTr" runat="server"><td></td></tr></table>
<div>secondKeytb: <sym:TextBox ID="secondKeytb" runat="server" /></div>
<table><tr id="PartnerTR" runat="server"><td></td></tr></table>
<div>Partnertb: <sym:TextBox ID="Partnertb" runat="server" /></div>
<div>chargetb: <sym:TextBox ID="chargetb" runat="server" /></div>
<div>ispercentcb: <asp:CheckBox ID="ispercentcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="desctb" runat="server" />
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
