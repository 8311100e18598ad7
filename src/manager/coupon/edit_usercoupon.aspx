<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.edit_usercoupon" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>coupondpl: <asp:DropDownList ID="coupondpl" runat="server" /></div>
<asp:CustomValidator ID="couponValidator" runat="server" ControlToValidate="coupondpl" ErrorMessage="*" Display="Dynamic" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>usercb: <asp:RadioButton ID="usercb" runat="server" OnCheckedChanged="usercb_CheckedChanged" AutoPostBack="true" /></div>
<div>owneridtb: <sym:TextBox ID="owneridtb" runat="server" /></div>
<asp:HiddenField ID="userIdtb" runat="server" />
<asp:Literal ID="chooseUser" runat="server" />
<div>rolecb: <asp:RadioButton ID="rolecb" runat="server" /></div>
<div>roledpl: <asp:DropDownList ID="roledpl" runat="server" /></div>
<asp:CustomValidator ID="roleValidator" runat="server" ControlToValidate="roledpl" ErrorMessage="*" Display="Dynamic" />
<div>numbertb: <sym:TextBox ID="numbertb" runat="server" /></div>
<div>daystb: <sym:TextBox ID="daystb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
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
