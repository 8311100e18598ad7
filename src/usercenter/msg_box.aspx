<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.msg_box" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div class="tab"><%= tab %> <a href="msg_send.aspx">发送站内信</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound" EmptyDataText="没有站内信。">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="MessageId" HeaderText="编号" />
<asp:TemplateField HeaderText="发件人"><ItemTemplate><%# GetSender(Eval("MsgFromId"), Eval("MsgFrom")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="view_msg.aspx?id=<%# Eval("MessageId") %>"><%# showTitle(Eval("Subject"), Eval("NewIs")) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PostDateTime" HeaderText="时间" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="delLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("MessageId") %>' OnClientClick="return confirm('确定要删除吗？');">删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:Button ID="delBtn" runat="server" Text="删除所选" OnClick="delBtn_Click1" OnClientClick="return confirm('确定要删除所选站内信吗？');" />
</asp:Content>
