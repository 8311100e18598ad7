<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.article_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<h1><%= categoryInfo.CategoryName != string.Empty ? categoryInfo.CategoryName : "新闻列表" %></h1>
<%= cntList %>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
