<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myConsultations" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的咨询</h2>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无咨询">
<Columns>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="view_consultations.aspx?id=<%# Eval("CommentId") %>"><%# Server.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="时间" DataField="AddTime" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (bool)Eval("Reply") ? "已回复" : "未回复" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
