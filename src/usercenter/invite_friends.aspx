<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.invite_friends" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>referLinktb: <sym:TextBox ID="referLinktb" runat="server" /></div>
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
