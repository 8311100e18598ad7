<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_user" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员列表</title>
<script type="text/javascript">
function getCheckedIds() {
    var ids = [], boxes = document.getElementsByName("uid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= HiddenField1.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除选中的会员吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>
查询: <sym:DropDownList ID="filter1" runat="server">
<asp:ListItem Value="0">不限</asp:ListItem>
<asp:ListItem Value="1">用户名</asp:ListItem>
<asp:ListItem Value="2">真实姓名</asp:ListItem>
<asp:ListItem Value="3">邮箱</asp:ListItem>
<asp:ListItem Value="4">QQ</asp:ListItem>
</sym:DropDownList>
关键字: <sym:TextBox ID="searchbox" runat="server" />
库位号: <sym:TextBox ID="storageNotb" runat="server" />
状态: <sym:DropDownList ID="statusdpl" runat="server">
<asp:ListItem Value="-1">全部状态</asp:ListItem>
<asp:ListItem Value="1">正常</asp:ListItem>
<asp:ListItem Value="0">锁定</asp:ListItem>
</sym:DropDownList>
会员组: <sym:DropDownList ID="filter2" runat="server" />
排序: <asp:DropDownList ID="sortdpl" runat="server" OnSelectedIndexChanged="sortdpl_SelectedIndexChanged" AutoPostBack="true">
<asp:ListItem Value="">注册时间</asp:ListItem>
<asp:ListItem Value="score">积分</asp:ListItem>
<asp:ListItem Value="money">余额</asp:ListItem>
</asp:DropDownList>
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
</div>
<div><asp:Literal ID="userstaticL" runat="server" /></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="uid" value="<%# Eval("UserId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserId" HeaderText="ID" />
<asp:TemplateField HeaderText="用户名"><ItemTemplate><%# Eval("UserName") %><%# GetStorageNo(Eval("StorageNo")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="真实姓名"><ItemTemplate><%# GetRealName(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Email" HeaderText="邮箱" />
<asp:TemplateField HeaderText="QQ"><ItemTemplate><%# GetQQ(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="UserMoney" HeaderText="余额" DataFormatString="{0:N2}" />
<asp:BoundField DataField="PayPoints" HeaderText="积分" />
<asp:BoundField DataField="JoinDate" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_user.aspx?id=<%# Eval("UserId") %>">编辑</a>
<a href="send_message.aspx?msgto=<%# Eval("UserId") %>">发通知</a>
<asp:LinkButton ID="ResetLink" runat="server" CommandName="ResetItem" CommandArgument='<%# Eval("UserId") %>' OnClientClick="return confirm('确定将密码重置为123456吗？');">重置密码</asp:LinkButton>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("UserId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds();" />
<a href="edit_user.aspx">添加会员</a>
</form>
</body>
</html>
