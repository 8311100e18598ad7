<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myService" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="cgv" runat="server" OnRowDataBound="cgv_RowDataBound" OnRowCommand="cgv_RowCommand">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
