<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_link" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_link.aspx">添加链接</a> | <a href="admin_linktype.aspx">链接分类</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="LinkId" HeaderText="ID" />
<asp:TemplateField HeaderText="名称"><ItemTemplate><a href="<%# Eval("LinkUrl") %>" target="_blank"><%# Eval("LinkName") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="分类"><ItemTemplate><%# GetTypeName(Eval("TypeId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetLinkType(Eval("LinkType")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="首页显示"><ItemTemplate><%# (bool)Eval("InDefault") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="审核"><ItemTemplate><%# Convert.ToInt32(Eval("Passed")) == 1 ? "已通过" : "未通过" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_link.aspx?id=<%# Eval("LinkId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("LinkId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有链接</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" Visible="false" />
</form>
</body>
</html>
