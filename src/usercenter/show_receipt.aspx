<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.show_receipt" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:Label ID="houseNameL" runat="server" />
<asp:Label ID="weightUnitL" runat="server" />
<asp:Label ID="currencyCodeL" runat="server" />
<asp:Label ID="sizeUnitL" runat="server" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:Content>
