<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.order_goods_detail" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<table><tr id="orderNoTR" runat="server"><td></td></tr></table>
<div>OrderNotb: <sym:TextBox ID="OrderNotb" runat="server" /></div>
<asp:Label ID="listPriceL" runat="server" />
<asp:Label ID="itemAjuestPriceL" runat="server" />
<asp:GridView ID="LogView" runat="server">
</asp:GridView>
</asp:Content>
