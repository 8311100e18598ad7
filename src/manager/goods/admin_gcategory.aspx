<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_gcategory" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_gcategory.aspx">添加商品分类</a></div>
<sym:ListGrid ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:TemplateField HeaderText="分类名称"><ItemTemplate><%# new string('　', (int)Eval("Depth")) %><%# (int)Eval("Depth") > 0 ? "├ " : "" %><%# Eval("CategoryName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ParentPath" HeaderText="路径" />
<asp:BoundField DataField="SubCount" HeaderText="子分类数" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_gcategory.aspx?id=<%# Eval("CategoryId") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有商品分类</EmptyDataTemplate>
</sym:ListGrid>
</form>
</body>
</html>
