<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_gatherconfig" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>采集设置</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_gatherconfig.aspx">添加合作站点</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnDataBinding="cgv_DataBinding" OnRowCommand="cgv_RowCommand" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GatherId" HeaderText="ID" />
<asp:BoundField DataField="SiteName" HeaderText="站点名称" />
<asp:BoundField DataField="Domain" HeaderText="域名" />
<asp:BoundField DataField="Encoding" HeaderText="编码" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Convert.ToInt32(Eval("StatusId")) == 1 ? "启用" : "停用" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_gatherconfig.aspx?id=<%# Eval("GatherId") %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有合作站点</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选站点吗？');" />
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
