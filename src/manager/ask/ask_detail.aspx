<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.ask.ask_detail" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>问题详细</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h3><asp:Label ID="titleL" runat="server" /></h3>
<div><asp:Literal ID="msgL" runat="server" /></div>
<asp:Repeater ID="answerRp" runat="server">
<ItemTemplate><div class="answer"><b><%# Eval("AddUserName") %></b><%# (bool)Eval("IsAdmin") ? "（管理员）" : "" %> <%# Eval("AddTime", "{0:yyyy-MM-dd HH:mm}") %><div><%# Eval("Message") %></div></div></ItemTemplate>
</asp:Repeater>
<div>回复: <asp:Label ID="replyType" runat="server" /><sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" Rows="5" Columns="60" CanBeNull="必填" ErrorMessage="请填写回复内容" /></div>
<sym:Button ID="addbtn" runat="server" Text="回复" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
