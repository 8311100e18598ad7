<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.edit_usercoupon" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>发放优惠券</title>
<script type="text/javascript">
function OpenUserList() { window.open("../inc/admin_selUser.aspx", "seluser", "width=640,height=480"); }
// Called by the member picker with the chosen member name.
function setUser(name) { document.getElementById("owneridtb").value = name; }
function CheckSelected(source, args) { args.IsValid = args.Value != "0"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>优惠券: <asp:DropDownList ID="coupondpl" runat="server" />
<asp:CustomValidator ID="couponValidator" runat="server" ControlToValidate="coupondpl" ClientValidationFunction="CheckSelected" ErrorMessage="请选择优惠券" Display="Dynamic" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<div><asp:RadioButton ID="usercb" runat="server" GroupName="target" Text="发给会员" Checked="true" OnCheckedChanged="usercb_CheckedChanged" AutoPostBack="true" />
<sym:TextBox ID="owneridtb" runat="server" CanBeNull="必填" ErrorMessage="请填写会员名" />
<asp:HiddenField ID="userIdtb" runat="server" />
<asp:Literal ID="chooseUser" runat="server" /></div>
<div><asp:RadioButton ID="rolecb" runat="server" GroupName="target" Text="发给会员组" OnCheckedChanged="usercb_CheckedChanged" AutoPostBack="true" />
<asp:DropDownList ID="roledpl" runat="server" Enabled="false" />
<asp:CustomValidator ID="roleValidator" runat="server" ControlToValidate="roledpl" ClientValidationFunction="CheckSelected" Enabled="false" ErrorMessage="请选择会员组" Display="Dynamic" /></div>
</ContentTemplate>
</asp:UpdatePanel>
<div>每人发放数量: <sym:TextBox ID="numbertb" runat="server" Text="1" CanBeNull="必填" MinimumValue="1" /></div>
<div>有效天数: <sym:TextBox ID="daystb" runat="server" Text="30" CanBeNull="必填" MinimumValue="0" /></div>
<div>说明: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<sym:Button ID="addbtn" runat="server" Text="发放" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
