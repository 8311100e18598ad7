<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.msg_send" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="usernametb" runat="server" />
<div>inputNametb: <sym:TextBox ID="inputNametb" runat="server" /></div>
<div>subjecttb: <sym:TextBox ID="subjecttb" runat="server" /></div>
<div>msgtb: <sym:TextBox ID="msgtb" runat="server" /></div>
<asp:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
