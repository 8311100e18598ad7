<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_role" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员组</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand" OnRowDataBound="dataView_RowDataBound">
<Columns>
<asp:BoundField DataField="RoleId" HeaderText="ID" />
<asp:BoundField DataField="RoleName" HeaderText="组名" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetRoleType(Eval("System")) %> <%# GetMerchant(Eval("IsMerchant")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="折扣"><ItemTemplate><%# ShowDiscount(Eval("Discount")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("UserCount")) %> (<%# Eval("UserCount") %>)</ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_role.aspx?id=<%# Eval("RoleId") %>">编辑</a>
<a href="admin_user.aspx?group=<%# Eval("RoleId") %>">会员</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("RoleId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<a href="edit_role.aspx">添加会员组</a>
</form>
</body>
</html>
