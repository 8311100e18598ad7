<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.admin_printTemplates" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>打印模板</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:BoundField DataField="Dir" HeaderText="模板" />
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有打印模板</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addindexbtn" runat="server" Text="添加打印模板" OnClick="addindexbtn_Click" />
</form>
</body>
</html>
