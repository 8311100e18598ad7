<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.setCancel" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="titleL" runat="server" />
<asp:Label ID="priceL" runat="server" />
<div>usernotetb: <sym:TextBox ID="usernotetb" runat="server" /></div>
<asp:Label ID="statusL" runat="server" />
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
