<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_adminRole" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理组</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:BoundField DataField="RankId" HeaderText="组ID" />
<asp:BoundField DataField="TypeName" HeaderText="组名" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetRoleType(Eval("System")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Powers" HeaderText="权限" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_adminRole.aspx?id=<%# Eval("RankId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("RankId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<a href="edit_adminRole.aspx">添加管理组</a>
</form>
</body>
</html>
