<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.admin_service" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>服务类型</title>
<script type="text/javascript">
// Copies the ticked rows' ids into HiddenField1 ("3,7") before the delete posts.
function collectIds() {
    var ids = [], boxes = document.getElementsByName("sid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("HiddenField1").value = ids.join(",");
    return ids.length > 0 && confirm('确定删除所选服务吗？');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_service.aspx">添加服务</a> | <a href="admin_serviceSetting.aspx">服务设置</a> | <a href="admin_warehouse.aspx">仓库管理</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="sid" value="<%# Eval("ServiceId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ServiceId" HeaderText="ID" />
<asp:BoundField DataField="ServiceName" HeaderText="服务名称" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# (string)Eval("Module") == "order" ? "订单服务" : (string)Eval("Module") == "value-added" ? "增值服务" : HttpUtility.HtmlEncode((string)Eval("Module")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Description" HeaderText="说明" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="admin_serviceSetting.aspx?sid=<%# Eval("ServiceId") %>">仓库设置</a>
<a href="edit_service.aspx?id=<%# Eval("ServiceId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("ServiceId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有服务</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return collectIds();" />
</form>
</body>
</html>
