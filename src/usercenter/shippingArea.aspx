<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.shippingArea" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发货国家</title></head>
<body>
<form id="form1" runat="server">
<div>发货国家</div>
<div><a href="/usercenter/myAddress.aspx">收货地址</a> <a href="/usercenter/Default.aspx">返回用户中心</a></div>
</form>
</body>
</html>
