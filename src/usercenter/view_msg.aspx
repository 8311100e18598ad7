<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.view_msg" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<table class="form">
<tr><td>发件人:</td><td><asp:Label ID="fromL" runat="server" /></td></tr>
<tr><td>标题:</td><td><asp:Label ID="subjectL" runat="server" /></td></tr>
<tr><td>内容:</td><td><asp:Label ID="msgL" runat="server" /></td></tr>
</table>
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" />
</asp:Content>
