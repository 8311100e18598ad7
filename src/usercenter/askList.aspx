<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.askList" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:GridView ID="dataView" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>ordergoodsnotb: <sym:TextBox ID="ordergoodsnotb" runat="server" /></div>
<div>ordernotb: <sym:TextBox ID="ordernotb" runat="server" /></div>
<div>shippingnotb: <sym:TextBox ID="shippingnotb" runat="server" /></div>
<div>messagetb: <sym:TextBox ID="messagetb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
