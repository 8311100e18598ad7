<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.service_detail" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:Content>
