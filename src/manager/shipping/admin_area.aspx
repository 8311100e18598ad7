<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_area" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>区域管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="admin_area.aspx">顶级区域</a> | <a href="edit_area.aspx">添加区域</a> | <a href="admin_areagroup.aspx">区域分组</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="Id" HeaderText="ID" />
<asp:TemplateField HeaderText="区域名称"><ItemTemplate><a href="admin_area.aspx?pid=<%# Eval("Id") %>"><%# HttpUtility.HtmlEncode((string)Eval("Name")) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Depth" HeaderText="级别" />
<asp:BoundField DataField="GroupId" HeaderText="分组ID" />
<asp:BoundField DataField="SubCount" HeaderText="下级数" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_area.aspx?pid=<%# Eval("Id") %>">下级区域</a>
<a href="edit_area.aspx?id=<%# Eval("Id") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("Id") %>' OnClientClick="return confirm('将同时删除其下级区域，确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有区域</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
