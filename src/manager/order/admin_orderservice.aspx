<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_orderservice" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>增值服务申请</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="RecordNo" HeaderText="申请编号" />
<asp:BoundField DataField="ShippingOrder" HeaderText="运单" />
<asp:BoundField DataField="HouseName" HeaderText="仓库" />
<asp:BoundField DataField="ServiceName" HeaderText="服务" />
<asp:BoundField DataField="ServicePrice" HeaderText="服务费" DataFormatString="{0:N2}" />
<asp:BoundField DataField="StatusId" HeaderText="状态" />
<asp:BoundField DataField="AddTime" HeaderText="申请时间" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_orderservice.aspx?id=<%# Eval("RecordId") %>">处理</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
