<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.upload_avatar" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:Image ID="avatarImage" runat="server" />
<div>upImage: <asp:FileUpload ID="upImage" runat="server" /></div>
<asp:Button ID="upbtn" runat="server" Text="upbtn" OnClick="upbtn_Click" />
</asp:Content>
