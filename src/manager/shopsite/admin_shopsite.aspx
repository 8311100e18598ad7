<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shopsite.admin_shopsite" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>购物站点</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("sid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= HiddenField1.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的站点吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_shopsite.aspx">添加站点</a> | <a href="../global/admin_class.aspx?module=shopsite">站点分类</a> | <a href="admin_shopsite.aspx">全部站点</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="sid" value="<%# Eval("SiteId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SiteId" HeaderText="ID" />
<asp:TemplateField HeaderText="站点名称"><ItemTemplate><a href="<%# Eval("SiteUrl") %>" target="_blank"><%# Eval("SiteName") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="分类"><ItemTemplate><a href="admin_shopsite.aspx?classid=<%# Eval("ClassId") %>"><%# Symevik.Core.ClassCenter.GetClassById(Convert.ToInt32(Eval("ClassId")), "shopsite") == null ? "" : Symevik.Core.ClassCenter.GetClassById(Convert.ToInt32(Eval("ClassId")), "shopsite").ClassName %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="Logo"><ItemTemplate><%# (string)Eval("Logo") == "" ? "" : "<img src=\"" + Eval("Logo") + "\" height=\"30\" alt=\"\" />" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Description" HeaderText="描述" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_shopsite.aspx?id=<%# Eval("SiteId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("SiteId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有站点</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
</form>
</body>
</html>
