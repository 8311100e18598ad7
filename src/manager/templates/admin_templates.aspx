<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.admin_templates" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>模板方案</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_templates.aspx">添加模板</a> | <a href="admin_template.aspx">模板文件</a> | <a href="admin_printTemplates.aspx">打印模板</a></div>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:BoundField DataField="Id" HeaderText="ID" />
<asp:BoundField DataField="Name" HeaderText="名称" />
<asp:BoundField DataField="Folder" HeaderText="目录" />
<asp:BoundField DataField="Description" HeaderText="说明" />
<asp:BoundField DataField="Copyright" HeaderText="版权" />
<asp:TemplateField HeaderText="默认"><ItemTemplate><%# Convert.ToInt32(Eval("IsDefault")) == 1 ? "默认模板" : "" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UpdateTime" HeaderText="更新时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="入库"><ItemTemplate><%# Getstore(Eval("Id"), Eval("Folder")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_templates.aspx?<%# Convert.ToInt32(Eval("Id")) > 0 ? "id=" + Eval("Id") : "id=-1&amp;f=" + Server.UrlEncode((string)Eval("Folder")) %>">编辑</a>
<asp:LinkButton ID="DefLink" runat="server" CommandName="SetDefItem" CommandArgument='<%# Eval("Id") %>' Visible='<%# Convert.ToInt32(Eval("Id")) > 0 && Convert.ToInt32(Eval("IsDefault")) != 1 %>'>设为默认</asp:LinkButton>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("Id") %>' Visible='<%# Convert.ToInt32(Eval("Id")) > 0 %>' OnClientClick="return confirm('确定将模板移出库吗？（模板目录会保留）');">出库</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板</EmptyDataTemplate>
</asp:GridView>
</form>
</body>
</html>
