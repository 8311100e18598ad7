<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_logout" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title>
<script type="text/javascript">
var seconds = 3;
function testTime() {
    seconds--;
    if (seconds <= 0) { top.location.href = "<%# logoutback %>"; return; }
    document.getElementById("seconds").innerHTML = seconds;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>您已退出管理平台，<span id="seconds">3</span> 秒后返回。<a href="<%# logoutback %>" target="_top">立即返回</a></div>
</form>
</body>
</html>
