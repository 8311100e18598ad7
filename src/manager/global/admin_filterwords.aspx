<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_filterwords" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>过滤词</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("fid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的过滤词吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_filterwords.aspx">添加过滤词</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="fid" value="<%# Eval("FilterId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="FilterId" HeaderText="ID" />
<asp:BoundField DataField="FilterWords" HeaderText="过滤词" />
<asp:BoundField DataField="ReplaceWords" HeaderText="替换为" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_filterwords.aspx?id=<%# Eval("FilterId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("FilterId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有过滤词</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<asp:HiddenField ID="idstb" runat="server" />
</form>
</body>
</html>
