<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.admin_sms" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>短信帐号</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_sms.aspx">添加短信帐号</a> | <a href="admin_smsapi.aspx">短信接口</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="SMSId" HeaderText="ID" />
<asp:BoundField DataField="SMSName" HeaderText="名称" />
<asp:BoundField DataField="CorpId" HeaderText="帐号" />
<asp:BoundField DataField="CorpService" HeaderText="服务号" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_sms.aspx?id=<%# Eval("SMSId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("SMSId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有短信帐号</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" Visible="false" />
</form>
</body>
</html>
