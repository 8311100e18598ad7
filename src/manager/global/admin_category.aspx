<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_category" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>栏目管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_category.aspx">添加栏目</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CategoryId" HeaderText="ID" />
<asp:TemplateField HeaderText="栏目名称"><ItemTemplate><%# new string('　', (int)Eval("Depth") > 1 ? (int)Eval("Depth") - 1 : 0) %><%# (int)Eval("Depth") > 1 ? "├ " : "" %><%# Eval("CategoryName") %><%# (bool)Eval("Disabled") ? "（已禁用）" : "" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetModelName(Eval("ModelId"), Eval("CType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StaticPath" HeaderText="静态目录" />
<asp:BoundField DataField="ParentPath" HeaderText="路径" />
<asp:TemplateField HeaderText="排序"><ItemTemplate>
<asp:LinkButton ID="UpLink" runat="server" CommandName="upOrder" CommandArgument='<%# Eval("CategoryId") %>'>上移</asp:LinkButton>
<asp:LinkButton ID="DownLink" runat="server" CommandName="downOrder" CommandArgument='<%# Eval("CategoryId") %>'>下移</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_category.aspx?id=<%# Eval("CategoryId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CategoryId") %>' OnClientClick="return confirm('删除栏目将同时删除其子栏目，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有栏目</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
