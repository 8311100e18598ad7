<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.payment.edit_payment" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑支付方式</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>名称:</td><td><sym:TextBox ID="paymentnametb" runat="server" CanBeNull="必填" ErrorMessage="请填写名称" /></td></tr>
<tr><td>支付接口:</td><td><asp:DropDownList ID="gatewaydpl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="gatewaydpl_SelectedIndexChanged">
<asp:ListItem Value="0">请选择</asp:ListItem>
<asp:ListItem Value="alipaydual">支付宝（双接口）</asp:ListItem>
<asp:ListItem Value="alipaydirect">支付宝（即时到账）</asp:ListItem>
<asp:ListItem Value="alipayassure">支付宝（担保交易）</asp:ListItem>
<asp:ListItem Value="chinabank">网银在线</asp:ListItem>
<asp:ListItem Value="yeepay_common">易宝支付</asp:ListItem>
<asp:ListItem Value="99bill">快钱</asp:ListItem>
<asp:ListItem Value="paypal">PayPal</asp:ListItem>
<asp:ListItem Value="bank">银行汇款</asp:ListItem>
<asp:ListItem Value="COD">货到付款</asp:ListItem>
<asp:ListItem Value="advanceaccount">预付款</asp:ListItem>
<asp:ListItem Value="creditcard">信用卡支付</asp:ListItem>
</asp:DropDownList>
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="请选择支付接口" Display="Dynamic" />
<asp:Literal ID="payImg" runat="server" /></td></tr>
<tr id="merchantcodeTR" runat="server"><td>商户号:</td><td><sym:TextBox ID="MerchantCodetb" runat="server" /></td></tr>
<tr id="EmailTR" runat="server"><td>收款帐号（Email）:</td><td><sym:TextBox ID="Emailtb" runat="server" /></td></tr>
<tr id="SecretKeyTR" runat="server"><td>密钥:</td><td><sym:TextBox ID="SecretKeytb" runat="server" /></td></tr>
<tr id="secondKeyTr" runat="server"><td>第二密钥:</td><td><sym:TextBox ID="secondKeytb" runat="server" /></td></tr>
<tr id="PartnerTR" runat="server"><td>合作者身份:</td><td><sym:TextBox ID="Partnertb" runat="server" /></td></tr>
<tr><td>手续费:</td><td><sym:TextBox ID="chargetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /> <asp:CheckBox ID="ispercentcb" runat="server" Text="按百分比" /></td></tr>
<tr><td>说明:</td><td><FCKeditorV2:FCKeditor ID="desctb" runat="server" Height="200" /></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" /></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
