<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_goodsCategory" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品栏目管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_goodsCategory.aspx">添加商品栏目</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:TemplateField HeaderText="栏目名称"><ItemTemplate><%# new string('　', (int)Eval("Depth") > 1 ? (int)Eval("Depth") - 1 : 0) %><%# (int)Eval("Depth") > 1 ? "├ " : "" %><%# Eval("CategoryName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="一级栏目"><ItemTemplate><%# GetNum(Eval("ParentPath") + "," + Eval("CategoryId"), 1) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StaticPath" HeaderText="静态目录" />
<asp:BoundField DataField="ParentPath" HeaderText="路径" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_goodsCategory.aspx?id=<%# Eval("CategoryId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CategoryId") %>' OnClientClick="return confirm('删除栏目将同时删除其子栏目，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有商品栏目</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
