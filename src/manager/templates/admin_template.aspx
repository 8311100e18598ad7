<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.admin_template" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>模板文件</title></head>
<body>
<form id="form1" runat="server">
<div>当前模板: <%= ti == null ? "" : Server.HtmlEncode(ti.Name + " (" + ti.Folder + ")") %> | <a href="admin_templates.aspx">模板方案</a> | <a href="admin_printTemplates.aspx">打印模板</a></div>
<h3>首页模板</h3>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" OnRowCommand="dataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addindexbtn" runat="server" Text="添加首页模板" OnClick="addindexbtn_Click" />
<sym:Button ID="delindexbtn" runat="server" Text="删除" OnClick="delindexbtn_Click" Visible="false" />
<h3>列表页模板</h3>
<asp:GridView ID="listDataView" runat="server" AutoGenerateColumns="false" OnRowCommand="listDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addlistbtn" runat="server" Text="添加列表页模板" OnClick="addlistbtn_Click" />
<sym:Button ID="dellistbtn" runat="server" Text="删除" OnClick="dellistbtn_Click" Visible="false" />
<h3>内容页模板</h3>
<asp:GridView ID="cntDataView" runat="server" AutoGenerateColumns="false" OnRowCommand="cntDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addcntbtn" runat="server" Text="添加内容页模板" OnClick="addcntbtn_Click" />
<sym:Button ID="delcntbtn" runat="server" Text="删除" OnClick="delcntbtn_Click" Visible="false" />
<h3>系统页模板</h3>
<asp:GridView ID="pageDataView" runat="server" AutoGenerateColumns="false" OnRowCommand="pageDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addpagebtn" runat="server" Text="添加系统页模板" OnClick="addpagebtn_Click" />
<sym:Button ID="delpagebtn" runat="server" Text="删除" OnClick="delpagebtn_Click" Visible="false" />
<h3>其它模板</h3>
<asp:GridView ID="otherDataView" runat="server" AutoGenerateColumns="false" OnRowCommand="otherDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addotherbtn" runat="server" Text="添加其它模板" OnClick="addotherbtn_Click" />
<sym:Button ID="delotherbtn" runat="server" Text="删除" OnClick="delotherbtn_Click" Visible="false" />
<h3>标签模板</h3>
<asp:GridView ID="tagDataView" runat="server" AutoGenerateColumns="false" OnRowCommand="tagDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addtagbtn" runat="server" Text="添加标签模板" OnClick="addtagbtn_Click" />
<sym:Button ID="deltagbtn" runat="server" Text="删除" OnClick="deltagbtn_Click" Visible="false" />
<h3>内容标签模板</h3>
<asp:GridView ID="cntTagView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addcnttagbtn" runat="server" Text="添加内容标签模板" OnClick="addcnttagbtn_Click" />
<sym:Button ID="delcnttagbtn" runat="server" Text="删除" OnClick="delcnttagbtn_Click" Visible="false" />
<h3>专题页模板</h3>
<asp:GridView ID="SpecialView" runat="server" AutoGenerateColumns="false" OnRowCommand="SpecialDataView_RowCommand">
<Columns>
<asp:BoundField DataField="FileName" HeaderText="文件名" />
<asp:BoundField DataField="Size" HeaderText="大小(字节)" />
<asp:BoundField DataField="UpdateTime" HeaderText="修改时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="edit_template.aspx?dir=<%# Server.UrlEncode((string)Eval("Dir")) %>&amp;folder=<%# Server.UrlEncode((string)Eval("Folder")) %>&amp;file=<%# Server.UrlEncode((string)Eval("FileName")) %>">编辑</a></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有模板文件</EmptyDataTemplate>
</asp:GridView>
<sym:Button ID="addspecial" runat="server" Text="添加专题页模板" OnClick="addspecialbtn_Click" />
<sym:Button ID="delspecial" runat="server" Text="删除" OnClick="delspecialbtn_Click" Visible="false" />
</form>
</body>
</html>
