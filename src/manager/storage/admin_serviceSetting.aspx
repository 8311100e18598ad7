<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.admin_serviceSetting" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>服务设置</title></head>
<body>
<form id="form1" runat="server">
<div><% if (serviceid > 0) { %><a href="edit_servicesSetting.aspx?sid=<%= serviceid %>">为仓库添加此服务</a> | <% } %><a href="admin_service.aspx">服务类型</a> | <a href="admin_warehouse.aspx">仓库管理</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ServiceId" HeaderText="服务ID" />
<asp:BoundField DataField="ServiceName" HeaderText="服务名称" />
<asp:BoundField DataField="HouseName" HeaderText="仓库" />
<asp:BoundField DataField="AreaName" HeaderText="区域" />
<asp:TemplateField HeaderText="价格"><ItemTemplate><%# Eval("Price") %> / <%# GetUnit(Eval("Unit")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (bool)Eval("StatusId") ? "启用" : "停用" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_servicesSetting.aspx?sid=<%# Eval("ServiceId") %>&amp;wid=<%# Eval("WarehouseId") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有服务设置</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
</form>
</body>
</html>
