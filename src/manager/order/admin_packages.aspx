<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_packages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>上门取件</title></head>
<body>
<form id="form1" runat="server">
<a href="edit_packages.aspx">添加取件</a>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="PackageId" HeaderText="ID" />
<asp:BoundField DataField="RealName" HeaderText="联系人" />
<asp:BoundField DataField="Tel" HeaderText="电话" />
<asp:BoundField DataField="Address" HeaderText="地址" />
<asp:BoundField DataField="Numbers" HeaderText="件数" />
<asp:BoundField DataField="BestTime" HeaderText="取件时间" />
<asp:BoundField DataField="StatusId" HeaderText="状态" />
<asp:BoundField DataField="AddTime" HeaderText="申请时间" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_packages.aspx?id=<%# Eval("PackageId") %>">处理</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
