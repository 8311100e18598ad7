<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myAddress" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="dataView" runat="server">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<div id="delDIV" runat="server"></div>
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</asp:Content>
