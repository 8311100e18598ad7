<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.admin_partner" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>合作伙伴</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("pid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的合作伙伴吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_partner.aspx">添加合作伙伴</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="pid" value="<%# Eval("PartnerId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PartnerId" HeaderText="ID" />
<asp:BoundField DataField="PartnerName" HeaderText="名称" />
<asp:BoundField DataField="PartnerCode" HeaderText="代码" />
<asp:TemplateField HeaderText="查询地址"><ItemTemplate><%# Server.HtmlEncode(Server.UrlDecode((string)Eval("ActionUrl"))) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Method" HeaderText="方式" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_partner.aspx?id=<%# Eval("PartnerId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("PartnerId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有合作伙伴</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<asp:HiddenField ID="idstb" runat="server" />
</form>
</body>
</html>
