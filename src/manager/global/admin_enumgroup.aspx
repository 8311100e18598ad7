<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_enumgroup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>枚举分组</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_enumgroup.aspx">添加分组</a> | <a href="edit_enum.aspx">添加枚举项</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnDataBinding="cgv_DataBinding" OnRowCommand="cgv_RowCommand" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GroupId" HeaderText="ID" />
<asp:BoundField DataField="GroupName" HeaderText="分组名称" />
<asp:TemplateField HeaderText="系统分组"><ItemTemplate><%# (bool)Eval("SystemIs") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="枚举项"><ItemTemplate><a href="admin_enum.aspx?gid=<%# Eval("GroupId") %>">查看枚举项</a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_enumgroup.aspx?id=<%# Eval("GroupId") %>">编辑</a>
<asp:LinkButton ID="delbtn" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("GroupId") %>' OnClientClick="return confirm('删除分组将同时删除其枚举项，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有分组</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选分组吗？（系统分组不会被删除）');" />
</form>
</body>
</html>
