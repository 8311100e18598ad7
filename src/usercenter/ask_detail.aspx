<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.ask_detail" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="titleL" runat="server" />
<asp:Literal ID="msgL" runat="server" />
<asp:Repeater ID="answerRp" runat="server">
<ItemTemplate></ItemTemplate>
</asp:Repeater>
<asp:Label ID="replyType" runat="server" />
<div>msgtb: <sym:TextBox ID="msgtb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
