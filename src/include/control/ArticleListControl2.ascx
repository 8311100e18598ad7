<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ArticleListControl2" %>
<ul class="articleList2">
<asp:Repeater ID="articleListRp" runat="server">
<ItemTemplate><li><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank" title="<%# Eval("Title") %>"><%# Eval("Title") %></a><%# showTime ? " <span>" + Eval("AddTime") + "</span>" : "" %></li></ItemTemplate>
</asp:Repeater>
</ul>
