<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_appraise" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单评价</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AppraiseId" HeaderText="ID" />
<asp:BoundField DataField="ItemId" HeaderText="订单ID" />
<asp:BoundField DataField="UserName" HeaderText="会员" />
<asp:BoundField DataField="Title" HeaderText="标题" />
<asp:BoundField DataField="Message" HeaderText="评价内容" />
<asp:TemplateField HeaderText="评价"><ItemTemplate><%# GetAppraise(Eval("Appraise")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AddTime" HeaderText="时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_appraise.aspx?id=<%# Eval("AppraiseId") %>">回复</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("AppraiseId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除选中的评价吗？');" />
</form>
</body>
</html>
