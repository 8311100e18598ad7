<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_advert" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>广告位</title></head>
<body>
<form id="form1" runat="server">
<div><a href="admin_advert.aspx">广告位</a></div>
</form>
</body>
</html>
