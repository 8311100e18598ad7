<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_focus" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>焦点图</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_focus.aspx">添加焦点图</a> | <a href="admin_focus_code.aspx">焦点图代码</a></div>
<div>栏目: <sym:DropDownList ID="categorydpl" runat="server" />
地区: <sym:DropDownList ID="citydpl" runat="server" />
标题: <sym:TextBox ID="titletb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="搜索" OnClick="searchbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="FocusId" HeaderText="ID" />
<asp:TemplateField HeaderText="图片"><ItemTemplate><img src="<%# Eval("Thumb") %>" width="70" height="43" alt="" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:TemplateField HeaderText="栏目"><ItemTemplate><%# Convert.ToInt32(Eval("CategoryId")) == 0 ? "不限" : Symevik.Core.Category.GetCategoryName(Convert.ToInt32(Eval("CategoryId")), "majcms") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="LinkUrl" HeaderText="链接" />
<asp:BoundField DataField="SortId" HeaderText="排序" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_focus.aspx?id=<%# Eval("FocusId") %>">编辑</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("FocusId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有焦点图</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" Visible="false" />
<h3>生成焦点图代码文件</h3>
<div>代码模板: <sym:DropDownList ID="focusCodedpl" runat="server" OnSelectedIndexChanged="focusCodedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>文件名: <sym:TextBox ID="filenametb" runat="server" Text="index" CanBeNull="必填" />
<sym:DropDownList ID="extnamedpl" runat="server"><asp:ListItem Value="js">.js</asp:ListItem><asp:ListItem Value="htm">.htm</asp:ListItem></sym:DropDownList>
已有文件: <sym:DropDownList ID="filelistdpl" runat="server" onchange="if(this.value!='')document.getElementById('filenametb').value=this.value;" />
编码: <sym:DropDownList ID="encodedpl" runat="server"><asp:ListItem Value="utf-8">utf-8</asp:ListItem></sym:DropDownList></div>
<sym:Button ID="createfilebtn" runat="server" Text="生成文件" OnClick="createfilebtn_Click" />
<asp:Literal ID="codeTxt" runat="server" />
</form>
</body>
</html>
