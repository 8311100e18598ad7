<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.ask_detail" MasterPageFile="~/usercenter/User.master" Title="问题详细" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2><asp:Label ID="titleL" runat="server" /></h2>
<div class="ask_message"><asp:Literal ID="msgL" runat="server" Mode="Encode" /></div>
<asp:Repeater ID="answerRp" runat="server">
<ItemTemplate>
<div class="answer">
<div><%# (bool)Eval("IsAdmin") ? "客服" : Server.HtmlEncode(Eval("AddUserName").ToString()) %> <%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %></div>
<div><%# Eval("Message") %></div>
</div>
</ItemTemplate>
</asp:Repeater>
<h3>回复<asp:Label ID="replyType" runat="server" /></h3>
<div><sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" CanBeNull="必填" /></div>
<asp:Button ID="addbtn" runat="server" Text="提交回复" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
