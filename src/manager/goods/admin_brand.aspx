<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_brand" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>品牌管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_brand.aspx">添加品牌</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" DataKeyNames="BrandId" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="BrandId" HeaderText="ID" />
<asp:BoundField DataField="BrandName" HeaderText="品牌名称" />
<asp:BoundField DataField="BrandUrl" HeaderText="网址" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_brand.aspx?id=<%# Eval("BrandId") %>">编辑</a> <asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("BrandId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有品牌</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选品牌吗？');" />
</form>
</body>
</html>
