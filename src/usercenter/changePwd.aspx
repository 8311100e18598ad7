<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.changePwd" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table class="form">
<tr><td>原密码:</td><td><sym:TextBox ID="oldpwdtb" runat="server" TextMode="Password" CanBeNull="必填" /></td></tr>
<tr><td>新密码:</td><td><sym:TextBox ID="newpwdtb" runat="server" TextMode="Password" CanBeNull="必填" /></td></tr>
<tr><td>确认新密码:</td><td><sym:TextBox ID="confirmpwdtb" runat="server" TextMode="Password" CanBeNull="必填" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="confirmpwdtb" ControlToCompare="newpwdtb" Operator="Equal" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></td></tr>
</table>
<asp:Button ID="changebtn" runat="server" Text="修改密码" OnClick="changebtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
