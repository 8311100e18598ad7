<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.view_msg" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:Label ID="fromL" runat="server" />
<asp:Label ID="subjectL" runat="server" />
<asp:Label ID="msgL" runat="server" />
<asp:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:Content>
