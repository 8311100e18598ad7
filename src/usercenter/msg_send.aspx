<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.msg_send" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table class="form">
<tr><td>收件人:</td><td><asp:Label ID="usernametb" runat="server" /><sym:TextBox ID="inputNametb" runat="server" MaxLength="50" /></td></tr>
<tr><td>标题:</td><td><sym:TextBox ID="subjecttb" runat="server" CanBeNull="必填" MaxLength="200" /></td></tr>
<tr><td>内容:</td><td><sym:TextBox ID="msgtb" runat="server" CanBeNull="必填" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
</table>
<asp:Button ID="setbtn" runat="server" Text="发送" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
