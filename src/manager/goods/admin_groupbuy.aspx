<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_groupbuy" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>团购管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="../groupbuy/edit_goodsgroup.aspx">添加商品团购</a> | <a href="../groupbuy/edit_storegroup.aspx">添加网站团购</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GroupId" HeaderText="ID" />
<asp:BoundField DataField="GroupName" HeaderText="团购名称" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# (int)Eval("GroupType") == 1 ? "网站团购" : "商品团购" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StartTime" HeaderText="开始时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="EndTime" HeaderText="结束时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="Groups" HeaderText="参团人数" />
<asp:BoundField DataField="Totals" HeaderText="成交金额" DataFormatString="{0:0.00}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="../groupbuy/<%# (int)Eval("GroupType") == 1 ? "edit_storegroup" : "edit_goodsgroup" %>.aspx?id=<%# Eval("GroupId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("GroupId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有团购</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选团购吗？');" />
</form>
</body>
</html>
