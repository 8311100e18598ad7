<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.groupbuy.admin_storegroup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>网站团购</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_storegroup.aspx">添加网站团购</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="GroupId" HeaderText="ID" />
<asp:BoundField DataField="GroupName" HeaderText="团购名称" />
<asp:TemplateField HeaderText="适用范围"><ItemTemplate><%# (bool)Eval("AllGoods") ? "全部商品" : "指定商品" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="商铺"><ItemTemplate><%# GetShopInfo(Eval("ShopId"), Eval("TypeId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StartTime" HeaderText="开始时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="EndTime" HeaderText="结束时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="Groups" HeaderText="参团人数" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_storegroup.aspx?id=<%# Eval("GroupId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("GroupId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有团购</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
</form>
</body>
</html>
