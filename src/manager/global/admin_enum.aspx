<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_enum" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>枚举管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="admin_enumgroup.aspx">返回分组</a> | <a href="edit_enum.aspx">添加枚举项</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnDataBinding="cgv_DataBinding" OnRowCommand="cgv_RowCommand" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="EnumId" HeaderText="ID" />
<asp:BoundField DataField="ItemName" HeaderText="名称" />
<asp:BoundField DataField="ItemValue" HeaderText="值" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_enum.aspx?id=<%# Eval("EnumId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("EnumId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有枚举项</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选项吗？');" />
</form>
</body>
</html>
