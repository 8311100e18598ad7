<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_advert" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>广告位</title></head>
<body>
<form id="form1" runat="server">
<div>广告位: <a href="../global/sys_setting.aspx">全站广告（系统设置）</a> | <a href="../global/admin_category.aspx">栏目广告（栏目管理）</a> | <a href="admin_focus.aspx">焦点图</a> | <a href="admin_link.aspx">友情链接</a></div>
</form>
</body>
</html>
