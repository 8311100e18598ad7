<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.payment.admin_payment" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>支付方式</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_payment.aspx">添加支付方式</a> | <a href="admin_currency.aspx">货币</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PaymentId" HeaderText="ID" />
<asp:BoundField DataField="PaymentName" HeaderText="名称" />
<asp:BoundField DataField="Gateway" HeaderText="接口" />
<asp:TemplateField HeaderText="手续费"><ItemTemplate><%# Eval("Charge", "{0:0.##}") %><%# (bool)Eval("IsPercent") ? "%" : "" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="在线支付"><ItemTemplate><%# (bool)Eval("IsOnline") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="启用"><ItemTemplate><%# (bool)Eval("StatusId") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_payment.aspx?id=<%# Eval("PaymentId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("PaymentId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有支付方式</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选支付方式吗？');" />
</form>
</body>
</html>
