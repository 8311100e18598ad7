<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.confirmOrder" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<sym:Button ID="confirmBtn" runat="server" Text="confirmBtn" OnClick="confirmBtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<sym:Button ID="confirm2" runat="server" Text="confirm2" OnClick="confirm2_Click" />
</asp:View>
<asp:View ID="View3" runat="server">
<div>appraiseCb: <asp:RadioButtonList ID="appraiseCb" runat="server" /></div>
<div>msgtb: <sym:TextBox ID="msgtb" runat="server" /></div>
<sym:Button ID="addappraiseBtn" runat="server" Text="addappraiseBtn" OnClick="addappraiseBtn_Click" />
</asp:View>
<asp:View ID="View4" runat="server">
<asp:Literal ID="appInfo" runat="server" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
</asp:MultiView>
</asp:Content>
