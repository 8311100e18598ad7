<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.points_log" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
