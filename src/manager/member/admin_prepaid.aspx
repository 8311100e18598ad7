<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_prepaid" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>预充值卡</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("pid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= HiddenField1.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的充值卡吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="pid" value="<%# Eval("PrepaidId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PrepaidId" HeaderText="ID" />
<asp:BoundField DataField="CardName" HeaderText="卡名称" />
<asp:BoundField DataField="Price" HeaderText="售价" DataFormatString="{0:N2}" />
<asp:BoundField DataField="ParValue" HeaderText="面值" DataFormatString="{0:N2}" />
<asp:BoundField DataField="Sales" HeaderText="销量" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_prepaid.aspx?id=<%# Eval("PrepaidId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("PrepaidId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
<a href="edit_prepaid.aspx">添加充值卡</a>
</form>
</body>
</html>
