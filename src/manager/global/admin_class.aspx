<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_class" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>分类管理</title></head>
<body>
<% form1.Action = "admin_class.aspx?module=" + Server.UrlEncode(module); %>
<form id="form1" runat="server">
<div>模块: <a href="admin_class.aspx?module=majshop">majshop</a> | <a href="admin_class.aspx?module=shopsite">商城分类</a> | <a href="edit_class.aspx?module=<%= Server.UrlEncode(module) %>">添加分类</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="ClassId" HeaderText="ID" />
<asp:TemplateField HeaderText="分类名称"><ItemTemplate><%# new string('　', (int)Eval("Depth") > 1 ? (int)Eval("Depth") - 1 : 0) %><%# (int)Eval("Depth") > 1 ? "├ " : "" %><%# Eval("ClassName") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ParentPath" HeaderText="路径" />
<asp:BoundField DataField="SubCount" HeaderText="子分类数" />
<asp:TemplateField HeaderText="排序"><ItemTemplate>
<asp:LinkButton ID="UpLink" runat="server" CommandName="upOrder" CommandArgument='<%# Eval("ClassId") %>'>上移</asp:LinkButton>
<asp:LinkButton ID="DownLink" runat="server" CommandName="downOrder" CommandArgument='<%# Eval("ClassId") %>'>下移</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_class.aspx?id=<%# Eval("ClassId") %>&amp;module=<%# Server.UrlEncode(module) %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("ClassId") %>' OnClientClick="return confirm('删除分类将同时删除其子分类，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有分类</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
