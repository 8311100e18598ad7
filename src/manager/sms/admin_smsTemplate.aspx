<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.admin_smsTemplate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>短信模板</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_smsTemplate.aspx">添加短信模板</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="TemplateId" HeaderText="ID" />
<asp:BoundField DataField="MailDesc" HeaderText="模板说明" />
<asp:BoundField DataField="TemplateCode" HeaderText="模板代码" />
<asp:BoundField DataField="MsgBody" HeaderText="短信内容" />
<asp:BoundField DataField="UpTime" HeaderText="更新时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_smsTemplate.aspx?id=<%# Eval("TemplateId") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有短信模板</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" Visible="false" />
</form>
</body>
</html>
