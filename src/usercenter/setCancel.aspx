<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.setCancel" MasterPageFile="~/usercenter/User.master" Title="申请退单" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>申请退单</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>商品名称：</th><td><asp:Label ID="titleL" runat="server" /></td></tr>
<tr><th>单价：</th><td><asp:Label ID="priceL" runat="server" /></td></tr>
<tr><th>退单原因：</th><td><sym:TextBox ID="usernotetb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>说明：</th><td><asp:Label ID="statusL" runat="server" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="确认退单" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
