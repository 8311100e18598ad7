<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.admin_smsapi" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>短信接口</title>
<script type="text/javascript">
function CollectIds() {
    var ids = [], c = document.getElementsByName("apiid");
    for (var i = 0; i < c.length; i++) if (c[i].checked) ids.push(c[i].value);
    document.getElementById("HiddenField1").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除所选接口吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_smsapi.aspx">添加短信接口</a> | <a href="admin_sms.aspx">短信帐号</a> | <a href="admin_smsTemplate.aspx">短信模板</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="apiid" value="<%# Eval("ApiId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ApiId" HeaderText="ID" />
<asp:BoundField DataField="ApiName" HeaderText="接口名称" />
<asp:BoundField DataField="ApiCode" HeaderText="代码" />
<asp:BoundField DataField="ServiceUrl" HeaderText="服务地址" />
<asp:BoundField DataField="Encoding" HeaderText="编码" />
<asp:TemplateField HeaderText="默认"><ItemTemplate><%# (int)Eval("IsDefault") == 1 ? "是" : "" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_smsapi.aspx?id=<%# Eval("ApiId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("ApiId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有短信接口</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return CollectIds();" />
</form>
</body>
</html>
