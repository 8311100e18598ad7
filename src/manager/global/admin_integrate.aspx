<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_integrate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>论坛整合</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<table>
<tr><td>整合Discuz!NT:</td><td><asp:RadioButtonList ID="discuzNtcb" runat="server" OnSelectedIndexChanged="discuzNtcb_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="discuzNt01" runat="server"><td>API Key:</td><td><sym:TextBox ID="APIKeytb" runat="server" /></td></tr>
<tr id="discuzNt02" runat="server"><td>Secret Key:</td><td><sym:TextBox ID="SecrectKeytb" runat="server" /></td></tr>
<tr id="discuzNt03" runat="server"><td>论坛地址:</td><td><sym:TextBox ID="DiscuzNTUrltb" runat="server" /></td></tr>
<tr id="discuzNt04" runat="server"><td>数据库类型:</td><td><asp:RadioButtonList ID="DiscuzNtdbtyp" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="SqlServer">SqlServer</asp:ListItem><asp:ListItem Value="Access">Access</asp:ListItem><asp:ListItem Value="MySql">MySql</asp:ListItem></asp:RadioButtonList></td></tr>
<tr id="discuzNt05" runat="server"><td>连接字符串:</td><td><sym:TextBox ID="discuzConnectstringtb" runat="server" Columns="60" /></td></tr>
<tr id="discuzNt06" runat="server"><td>表前缀:</td><td><sym:TextBox ID="tablefixtb" runat="server" /></td></tr>
</table>
<sym:Button ID="setbtn" runat="server" Text="保存设置" OnClick="setbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<div>主题Id: <sym:TextBox ID="topicIdtb" runat="server" /> <sym:Button ID="getbtn" runat="server" Text="获取主题" OnClick="getbtn_Click" CausesValidation="false" /></div>
<div><%= html %></div>
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
