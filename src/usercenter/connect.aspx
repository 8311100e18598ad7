<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.connect" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>论坛连接</title></head>
<body>
<form id="form1" runat="server">
<div>论坛连接</div>
<div><a href="/usercenter/Default.aspx">返回用户中心</a></div>
</form>
</body>
</html>
