<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.msg_box" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:Button ID="delBtn" runat="server" Text="delBtn" OnClick1="delBtn_Click1" />
</asp:Content>
