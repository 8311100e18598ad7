<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.changePwd" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>oldpwdtb: <sym:TextBox ID="oldpwdtb" runat="server" TextMode="Password" /></div>
<div>newpwdtb: <sym:TextBox ID="newpwdtb" runat="server" TextMode="Password" /></div>
<div>confirmpwdtb: <sym:TextBox ID="confirmpwdtb" runat="server" TextMode="Password" /></div>
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<asp:Button ID="changebtn" runat="server" Text="changebtn" OnClick="changebtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
