<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.article" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div class="article">
<h1><%# articleInfo.Title %></h1>
<div class="info">作者: <%# articleInfo.Author %> &nbsp; 时间: <%# articleInfo.AddTime %> &nbsp; 浏览: <%# articleInfo.Hits %></div>
<h2><%# ptitle %></h2>
<div class="cnt"><%# content %></div>
<sym:Pager ID="Pager1" runat="server" PageSize="1" RecoardCount='<%# Symevik.Core.Contents.GetPages(articleInfo.CntId, string.Empty, articleInfo.Message).Count %>' />
</div>
</form>
</body>
</html>
