<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_message" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>系统通知</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("mid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的通知吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="mid" value="<%# Eval("MessageId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="MsgTo" HeaderText="收件人" />
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="view_message.aspx?id=<%# Eval("MessageId") %>"><%# HttpUtility.HtmlEncode(Eval("Subject")) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PostDateTime" HeaderText="发送时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Convert.ToInt32(Eval("NewIs")) == 1 ? "未读" : "已读" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:HiddenField ID="idstb" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
<a href="send_message.aspx">发送通知</a>
</form>
</body>
</html>
