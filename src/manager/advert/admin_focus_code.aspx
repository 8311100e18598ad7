<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_focus_code" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>焦点图代码</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_focus_code.aspx">添加代码模板</a> | <a href="admin_focus.aspx">焦点图</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="CodeId" HeaderText="ID" />
<asp:BoundField DataField="CodeName" HeaderText="名称" />
<asp:BoundField DataField="Description" HeaderText="说明" />
<asp:BoundField DataField="MaxNumber" HeaderText="图片数" />
<asp:TemplateField HeaderText="调用代码"><ItemTemplate><%# Eval("PageContent") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Convert.ToInt32(Eval("StatusId")) >= 1 ? "启用" : "禁用" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_focus_code.aspx?id=<%# Eval("CodeId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CodeId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有代码模板</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
