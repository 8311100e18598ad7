<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>管理平台</title></head>
<body>
<form id="form1" runat="server">
<div>管理员: <%= admininfo.AdminName %>
| <a href="admin_main.aspx" target="main">后台首页</a>
| <a href="memberModify.aspx" target="main">修改密码</a>
| <a href="../" target="_blank">网站首页</a>
| <a href="admin_logout.aspx" target="_top">退出</a></div>
<asp:Literal ID="ltScript" runat="server" />
</form>
</body>
</html>
