<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.buy_prepaid" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
</asp:Content>
