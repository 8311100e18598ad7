<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_track" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>物流跟踪</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_track.aspx?did=<%= Server.UrlEncode(Request.QueryString["did"] ?? "0") %>&amp;orderid=<%= Server.UrlEncode(Request.QueryString["orderid"] ?? "0") %>">添加跟踪</a> | <a href="quick_track.aspx">批量添加/导入</a> | <a href="admin_track.aspx">全部跟踪</a> | <a href="admin_delivery.aspx">运单管理</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TackId" HeaderText="ID" />
<asp:TemplateField HeaderText="运单号"><ItemTemplate><a href="admin_track.aspx?did=<%# Eval("DeliverId") %>"><%# HttpUtility.HtmlEncode((string)Eval("DeliveryNo")) %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="订单号"><ItemTemplate><a href="admin_track.aspx?orderid=<%# Eval("OrderId") %>"><%# HttpUtility.HtmlEncode((string)Eval("OrderNo")) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ActionCode" HeaderText="动作" />
<asp:BoundField DataField="Message" HeaderText="跟踪信息" />
<asp:BoundField DataField="ActionTime" HeaderText="时间" />
<asp:TemplateField HeaderText="操作人"><ItemTemplate><a href="admin_track.aspx?operatorid=<%# Eval("OperatorId") %>"><%# HttpUtility.HtmlEncode((string)Eval("Operator")) %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_track.aspx?id=<%# Eval("TackId") %>&amp;did=<%# Eval("DeliverId") %>&amp;orderid=<%# Eval("OrderId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("TackId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有跟踪记录</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选跟踪记录吗？');" />
</form>
</body>
</html>
