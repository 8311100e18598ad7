<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.help.admin_help" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>帮助管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="admin_category.aspx">帮助分类</a> | <a href="edit_help.aspx">添加帮助</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="/help/helpitem.aspx?catid=<%# Eval("CategoryId") %>" target="_blank"><%# Eval("CategoryName") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="分类"><ItemTemplate><%# Symevik.Core.Category.GetCategoryName(Convert.ToInt32(Eval("ParentId")), "majhelp") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_help.aspx?id=<%# Eval("CategoryId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CategoryId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有帮助</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
</form>
</body>
</html>
