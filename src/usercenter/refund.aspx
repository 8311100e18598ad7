<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.refund" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>amounttb: <sym:TextBox ID="amounttb" runat="server" /></div>
<asp:RangeValidator ID="RangeVd" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>usernotetb: <sym:TextBox ID="usernotetb" runat="server" /></div>
<div>check_codetb: <sym:TextBox ID="check_codetb" runat="server" /></div>
<asp:CustomValidator ID="CodeValidator" runat="server" OnServerValidate="CodeValidator_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
