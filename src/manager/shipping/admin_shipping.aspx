<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_shipping" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>配送方式</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_shipping.aspx">添加配送方式</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ShippingId" HeaderText="ID" />
<asp:BoundField DataField="ShippingName" HeaderText="配送方式" />
<asp:BoundField DataField="ShippingCode" HeaderText="代码" />
<asp:TemplateField HeaderText="线路"><ItemTemplate><%# HttpUtility.HtmlEncode(Symevik.Core.AreaCenter.GetAreaName((int)Eval("Origin"))) %> → <%# HttpUtility.HtmlEncode(Symevik.Core.AreaCenter.GetAreaName((int)Eval("Destination"))) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="首重/续重"><ItemTemplate><%# Eval("Weight") %> / <%# Eval("AddWeight") %> <%# Eval("WeightUnit") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="首重价/续重价"><ItemTemplate><%# Eval("CurrencyCode") %><%# Eval("Price") %> / <%# Eval("CurrencyCode") %><%# Eval("AddPrice") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Discount" HeaderText="折扣" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_shipping.aspx?id=<%# Eval("ShippingId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("ShippingId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有配送方式</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选配送方式吗？');" />
</form>
</body>
</html>
