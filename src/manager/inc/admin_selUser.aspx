<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.admin_selUser" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>选择会员</title>
<script type="text/javascript">
// Hands the chosen member back to the page that opened this window.
function selUser(name) {
    if (window.opener && window.opener.setUser) { window.opener.setUser(name); }
    else if (window.parent && window.parent != window && window.parent.setUser) { window.parent.setUser(name); }
    window.close();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>用户名/库位号: <sym:TextBox ID="keywordtb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" /></div>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="UserId" HeaderText="ID" />
<asp:BoundField DataField="UserName" HeaderText="用户名" />
<asp:BoundField DataField="StorageNo" HeaderText="库位号" />
<asp:BoundField DataField="Email" HeaderText="邮箱" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:selUser('<%# Eval("UserName") %>');">选择</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
