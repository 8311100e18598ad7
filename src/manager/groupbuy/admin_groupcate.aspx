<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.groupbuy.admin_groupcate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>团购分类</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_groupcate.aspx">添加团购分类</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:BoundField DataField="CategoryName" HeaderText="分类名称" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_groupcate.aspx?id=<%# Eval("CategoryId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CategoryId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有团购分类</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
