<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ArticleListControl" %>
<ul class="articleList">
<asp:Repeater ID="articleListRp" runat="server">
<ItemTemplate><li><a href="/article.aspx?cntid=<%# Eval("CntId") %>" target="_blank"><%# Eval("Title") %></a><%# showTime ? " <span>" + Eval("AddTime") + "</span>" : "" %></li></ItemTemplate>
</asp:Repeater>
</ul>
<%= more %>
