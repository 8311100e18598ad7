<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.admin_consultation" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>商品咨询</title></head>
<body>
<form id="form1" runat="server">
<div>关键字: <input type="text" id="keyword" value="<%= Server.HtmlEncode(Request.QueryString["keyword"] ?? "") %>" />
<input type="button" value="搜索" onclick="location.href='admin_consultation.aspx?keyword='+encodeURIComponent(document.getElementById('keyword').value);" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CommentId" HeaderText="ID" />
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="Message" HeaderText="咨询内容" />
<asp:BoundField DataField="AddTime" HeaderText="咨询时间" />
<asp:TemplateField HeaderText="回复"><ItemTemplate><%# (bool)Eval("Reply") ? "已回复：" + Server.HtmlEncode((string)Eval("ReplyMessage")) : "未回复" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_consultation.aspx?id=<%# Eval("CommentId") %>">回复</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CommentId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有咨询</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选咨询吗？');" />
</form>
</body>
</html>
