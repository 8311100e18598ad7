<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.groupbuy.admin_shop" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>团购商铺</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_shop.aspx">添加商铺</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="StoreId" HeaderText="ID" />
<asp:TemplateField HeaderText="商铺名称"><ItemTemplate><a href="<%# Eval("StoreUrl") %>" target="_blank"><%# Eval("StoreName") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SiteName" HeaderText="所在网站" />
<asp:BoundField DataField="Saler" HeaderText="掌柜" />
<asp:BoundField DataField="FavRate" HeaderText="好评率" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_shop.aspx?id=<%# Eval("StoreId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("StoreId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有商铺</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
</form>
</body>
</html>
