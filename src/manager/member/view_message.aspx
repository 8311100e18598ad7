<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.view_message" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>查看通知</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>收件人: <asp:Label ID="usernameL" runat="server" /></div>
<div>标题: <asp:Label ID="titleL" runat="server" /></div>
<div>内容: <asp:Label ID="msgL" runat="server" /></div>
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click1" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
