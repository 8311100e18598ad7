<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_areagroup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>区域分组</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_areagroup.aspx">添加分组</a> | <a href="admin_area.aspx">区域管理</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GroupId" HeaderText="ID" />
<asp:BoundField DataField="GroupName" HeaderText="分组名称" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_areagroup.aspx?id=<%# Eval("GroupId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("GroupId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有分组</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选分组吗？');" />
</form>
</body>
</html>
