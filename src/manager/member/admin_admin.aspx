<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_admin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员列表</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:BoundField DataField="AdminId" HeaderText="ID" />
<asp:BoundField DataField="AdminName" HeaderText="管理员" />
<asp:BoundField DataField="RealName" HeaderText="真实姓名" />
<asp:TemplateField HeaderText="管理组"><ItemTemplate><%# GetRoleName(Eval("AdminRoleId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="LastIp" HeaderText="最后登录IP" />
<asp:BoundField DataField="LastTime" HeaderText="最后登录时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="LoginTimes" HeaderText="登录次数" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_add.aspx?id=<%# Eval("AdminId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("AdminId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<a href="admin_add.aspx">添加管理员</a>
</form>
</body>
</html>
