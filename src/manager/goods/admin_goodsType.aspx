<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_goodsType" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品类型</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_goodsType.aspx">添加商品类型</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TypeId" HeaderText="ID" />
<asp:BoundField DataField="TypeName" HeaderText="类型名称" />
<asp:BoundField DataField="GroupList" HeaderText="属性分组" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_attribute.aspx?typeid=<%# Eval("TypeId") %>">属性列表</a>
<a href="edit_attribute.aspx?typeid=<%# Eval("TypeId") %>">添加属性</a>
<a href="edit_goodsType.aspx?id=<%# Eval("TypeId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("TypeId") %>' OnClientClick="return confirm('删除类型将同时删除其属性，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有商品类型</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选类型吗？');" />
</form>
</body>
</html>
