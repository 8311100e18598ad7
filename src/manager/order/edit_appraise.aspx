<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_appraise" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>回复评价</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>评价内容：</th><td><asp:Literal ID="msgL" runat="server" Mode="Encode" /></td></tr>
<tr><th>回复：</th><td><asp:TextBox ID="rmsgtb" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><th>状态：</th><td><asp:RadioButtonList ID="statuscb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="99">审核通过</asp:ListItem>
<asp:ListItem Value="0" Selected="True">待审</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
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
