<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.mail_template" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>邮件模板</title></head>
<body>
<form id="form1" runat="server">
<div><a href="mail_template.aspx?type=0">邮件模板</a> | <a href="mail_template.aspx?type=1">短信模板</a> | <a href="edit_mailTemplate.aspx?typeid=<%= Server.UrlEncode(Request.QueryString["type"] ?? "0") %>">添加模板</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="TemplateId" HeaderText="ID" />
<asp:BoundField DataField="MailDesc" HeaderText="模板说明" />
<asp:BoundField DataField="TemplateCode" HeaderText="模板代码" />
<asp:BoundField DataField="Subject" HeaderText="标题" />
<asp:BoundField DataField="UpTime" HeaderText="更新时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_mailTemplate.aspx?id=<%# Eval("TemplateId") %>&amp;typeid=<%# Eval("TemplateType") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" Visible="false" />
</form>
</body>
</html>
