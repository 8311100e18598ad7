<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>amounttb: <sym:TextBox ID="amounttb" runat="server" /></div>
<div>paytypeListcb: <asp:RadioButtonList ID="paytypeListcb" runat="server" OnSelectedIndexChanged="paytypeListcb_SelectedIndexChanged" AutoPostBack="true" /></div>
<div id="agreement" runat="server"></div>
<asp:Button ID="paybtn" runat="server" Text="paybtn" OnClick="paybtn_Click" />
</asp:Content>
