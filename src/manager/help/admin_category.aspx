<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.help.admin_category" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>帮助分类</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_category.aspx">添加分类</a> | <a href="admin_help.aspx">全部帮助</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:TemplateField HeaderText="分类名称"><ItemTemplate><a href="admin_help.aspx?id=<%# Eval("CategoryId") %>"><%# Eval("CategoryName") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Description" HeaderText="描述" />
<asp:BoundField DataField="SubCount" HeaderText="帮助数" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_help.aspx?id=<%# Eval("CategoryId") %>">帮助列表</a>
<a href="edit_category.aspx?id=<%# Eval("CategoryId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CategoryId") %>' OnClientClick="return confirm('删除分类将同时删除其中的帮助，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有分类</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
