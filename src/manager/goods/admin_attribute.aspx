<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_attribute" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品属性</title></head>
<body>
<form id="form1" runat="server">
<div>商品类型: <%# typeInfo == null ? "" : Server.HtmlEncode(typeInfo.TypeName) %> | <a href="edit_attribute.aspx?typeid=<%# typeid %>">添加属性</a> | <a href="admin_goodsType.aspx">返回类型列表</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AttrId" HeaderText="ID" />
<asp:BoundField DataField="AttrName" HeaderText="属性名称" />
<asp:TemplateField HeaderText="属性类型"><ItemTemplate><%# Convert.ToInt32(Eval("AttrType")) == 0 ? "唯一属性" : Convert.ToInt32(Eval("AttrType")) == 1 ? "单选规格" : "复选规格" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="录入方式"><ItemTemplate><%# Convert.ToInt32(Eval("InputType")) == 0 ? "手工录入" : Convert.ToInt32(Eval("InputType")) == 1 ? "从列表中选择" : "多行文本" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AttrValue" HeaderText="可选值" HtmlEncode="true" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_attribute.aspx?id=<%# Eval("AttrId") %>&amp;typeid=<%# Eval("TypeId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("AttrId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有属性</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选属性吗？');" />
</form>
</body>
</html>
