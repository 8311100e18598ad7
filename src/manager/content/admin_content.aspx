<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.admin_content" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>文章管理</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_article.aspx">添加文章</a></div>
<div>栏目: <sym:DropDownList ID="catedpl" runat="server" />
标题: <sym:TextBox ID="titletb" runat="server" />
添加人: <sym:TextBox ID="usernametb" runat="server" />
状态: <sym:DropDownList ID="statusiddpl" runat="server"><asp:ListItem Value="-1">全部状态</asp:ListItem><asp:ListItem Value="0">待审</asp:ListItem><asp:ListItem Value="1">已审</asp:ListItem><asp:ListItem Value="99">终审通过</asp:ListItem></sym:DropDownList>
<sym:Button ID="searchbtn" runat="server" Text="搜索" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CntId" HeaderText="ID" />
<asp:TemplateField HeaderText="标题"><ItemTemplate><%# FormatLinkString((string)Eval("Title"), Convert.ToInt32(Eval("CntId")), Convert.ToInt32(Eval("ModelId"))) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="栏目"><ItemTemplate><%# Symevik.Core.Category.GetCategoryName(Convert.ToInt32(Eval("CategoryId")), "majcms") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Hits" HeaderText="点击" />
<asp:BoundField DataField="AddTime" HeaderText="添加时间" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<%# FormatLinkString("编辑", Convert.ToInt32(Eval("CntId")), Convert.ToInt32(Eval("ModelId"))) %>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CntId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有文章</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选文章吗？');" />
</form>
</body>
</html>
