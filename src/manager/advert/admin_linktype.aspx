<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_linktype" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>链接分类</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_linktype.aspx">添加分类</a> | <a href="admin_link.aspx">友情链接</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="TypeId" HeaderText="ID" />
<asp:BoundField DataField="TypeName" HeaderText="分类名称" />
<asp:TemplateField HeaderText="链接类型"><ItemTemplate><%# GetLinkType(Eval("LinkTypeId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="链接数"><ItemTemplate><%# GetLinkNumber(Eval("TypeId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (bool)Eval("Disabled") ? "禁用" : "启用" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_linktype.aspx?id=<%# Eval("TypeId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="delItem" CommandArgument='<%# Eval("TypeId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有分类</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
