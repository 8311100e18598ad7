<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.payment.admin_currency" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>货币</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_currency.aspx">添加货币</a> | <a href="admin_payment.aspx">支付方式</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CId" HeaderText="ID" />
<asp:BoundField DataField="Name" HeaderText="名称" />
<asp:BoundField DataField="Code" HeaderText="代码" />
<asp:BoundField DataField="Symbol" HeaderText="符号" />
<asp:BoundField DataField="ExchangeRate" HeaderText="汇率" />
<asp:TemplateField HeaderText="默认"><ItemTemplate><%# (int)Eval("IsDefault") == 1 ? "是" : "" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_currency.aspx?id=<%# Eval("CId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有货币</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选货币吗？');" />
</form>
</body>
</html>
