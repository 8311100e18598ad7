<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_menu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>后台菜单</title></head>
<body>
<form id="form1" runat="server">
<div><a href="admin_menu.aspx">顶级菜单</a> | <a href="edit_menu.aspx">添加菜单</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="MenuId" HeaderText="ID" />
<asp:TemplateField HeaderText="菜单名称"><ItemTemplate><a href="admin_menu.aspx?pid=<%# Eval("MenuId") %>"><%# Eval("MenuName") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Url" HeaderText="链接地址" />
<asp:TemplateField HeaderText="打开位置"><ItemTemplate><%# GetTarget(Eval("Target")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GroupIds" HeaderText="管理组" />
<asp:BoundField DataField="RoleIds" HeaderText="会员组" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_menu.aspx?pid=<%# Eval("MenuId") %>">子菜单</a>
<a href="edit_menu.aspx?id=<%# Eval("MenuId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("MenuId") %>' OnClientClick="return confirm('删除菜单将同时删除其子菜单，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有子菜单</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
