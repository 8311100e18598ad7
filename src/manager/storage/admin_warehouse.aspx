<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.admin_warehouse" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>仓库管理</title>
<script type="text/javascript">
// Copies the ticked rows' ids into HiddenField1 ("3,7") before the delete posts.
function collectIds() {
    var ids = [], boxes = document.getElementsByName("hid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("HiddenField1").value = ids.join(",");
    return ids.length > 0 && confirm('确定删除所选仓库吗？');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_warehouse.aspx">添加仓库</a> | <a href="admin_service.aspx">服务类型</a> | <a href="admin_serviceSetting.aspx">服务设置</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="hid" value="<%# Eval("HouseId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="HouseId" HeaderText="ID" />
<asp:BoundField DataField="HouseName" HeaderText="仓库名称" />
<asp:BoundField DataField="HouseCode" HeaderText="代码" />
<asp:BoundField DataField="AreaName" HeaderText="所在区域" />
<asp:TemplateField HeaderText="地址"><ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Address") + " " + Eval("City") + " " + Eval("Province") + " " + Eval("ZipCode")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CurrencyCode" HeaderText="货币" />
<asp:BoundField DataField="Storage" HeaderText="仓储费" />
<asp:BoundField DataField="Operate" HeaderText="操作费" />
<asp:TemplateField HeaderText="默认"><ItemTemplate><%# (bool)Eval("IsDefault") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_warehouse.aspx?id=<%# Eval("HouseId") %>">编辑</a>
<a href="admin_serviceSetting.aspx?warehouseid=<%# Eval("HouseId") %>">服务</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("HouseId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有仓库</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return collectIds();" />
</form>
</body>
</html>
