<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.admin_processState" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>处理中</title></head>
<body>
<form id="form1" runat="server">
<div>正在处理，请稍候……</div>
</form>
</body>
</html>
