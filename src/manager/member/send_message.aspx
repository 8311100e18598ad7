<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.send_message" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>发送通知</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>收件人: <asp:Label ID="usernametb" runat="server" /><sym:TextBox ID="inputNametb" runat="server" /></div>
<div>标题: <sym:TextBox ID="subjecttb" runat="server" CanBeNull="必填" /></div>
<div>内容: <sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" Rows="6" CanBeNull="必填" /></div>
<asp:Button ID="setbtn" runat="server" Text="发送" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
