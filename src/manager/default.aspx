<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager._default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理平台</title></head>
<frameset rows="60,*" frameborder="0">
<frame name="top" src="admin_top.aspx" scrolling="no" noresize="noresize" />
<frameset cols="190,*" frameborder="0">
<frame name="left" src="admin_left.aspx" />
<frame name="main" src="admin_main.aspx" />
</frameset>
</frameset>
</html>
