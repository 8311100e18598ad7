<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.creditCard" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="dataView" runat="server">
</asp:GridView>
<sym:Button ID="addcardbtn" runat="server" Text="addcardbtn" OnClick="addcardbtn_Click" />
</asp:Content>
