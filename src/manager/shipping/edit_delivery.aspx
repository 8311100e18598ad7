<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.edit_delivery" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑运单</title>
<script type="text/javascript">
function OpenOrderList() { window.open("../inc/admin_selOrder.aspx", "selorder", "width=640,height=480"); }
function OpenUserList() { window.open("../inc/admin_selUser.aspx", "seluser", "width=640,height=480"); }
// Called by the pickers with the chosen order number / member name.
function setOrder(no) { document.getElementById("orderNotb").value = no; }
function setUser(name) { document.getElementById("userNametb").value = name; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" MaxLength="100" />
<asp:HiddenField ID="orderIdtb" runat="server" />
<asp:Literal ID="chooseOrder" runat="server" /></div>
<div>会员: <sym:TextBox ID="userNametb" runat="server" MaxLength="100" />
<asp:HiddenField ID="userIdtb" runat="server" />
<asp:Literal ID="chooseUser" runat="server" /></div>
<div>配送方式: <asp:DropDownList ID="shippingNamedpl" runat="server" /></div>
<div>运单号: <sym:TextBox ID="deliverynotb" runat="server" MaxLength="100" /></div>
<div>收件人: <sym:TextBox ID="shiptotb" runat="server" CanBeNull="必填" MaxLength="100" /></div>
<div>身份证号: <sym:TextBox ID="idCardtb" runat="server" MaxLength="50" /></div>
<div>身份证正面: <asp:FileUpload ID="idPositiveUp" runat="server" />
<asp:Image ID="idImage" runat="server" Visible="false" AlternateText="身份证正面" /></div>
<div>身份证反面: <asp:FileUpload ID="idObverseUp" runat="server" />
<asp:Image ID="idoImg" runat="server" Visible="false" AlternateText="身份证反面" /></div>
<div>公司名称: <sym:TextBox ID="companytb" runat="server" MaxLength="200" /></div>
<div>营业执照: <asp:FileUpload ID="licenseUp" runat="server" />
<asp:Image ID="licenseImg" runat="server" Visible="false" AlternateText="营业执照" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<div>国家: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" />
省/州: <sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList>
城市: <sym:DropDownList ID="citydpl" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList></div>
</ContentTemplate>
</asp:UpdatePanel>
<div>详细地址: <sym:TextBox ID="addresstb" runat="server" MaxLength="500" /></div>
<div>邮编: <sym:TextBox ID="zipcodetb" runat="server" MaxLength="20" /></div>
<div>Email: <sym:TextBox ID="emailtb" runat="server" MaxLength="100" /></div>
<div>电话: <sym:TextBox ID="teltb" runat="server" MaxLength="50" /></div>
<div>手机: <sym:TextBox ID="mobiletb" runat="server" MaxLength="50" /></div>
<div>保险费: <sym:TextBox ID="insureFeetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>运费: <sym:TextBox ID="shippingFeetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>状态: <asp:RadioButtonList ID="statuscb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">未发出</asp:ListItem>
<asp:ListItem Value="1">已发出</asp:ListItem>
</asp:RadioButtonList></div>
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
