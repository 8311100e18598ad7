<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myReviews" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的评论</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无评论">
<Columns>
<asp:TemplateField HeaderText="评价"><ItemTemplate><%# GetImage(Eval("Appraise")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="标题" DataField="Title" />
<asp:BoundField HeaderText="内容" DataField="Message" />
<asp:BoundField HeaderText="时间" DataField="AddTime" />
<asp:BoundField HeaderText="回复" DataField="SalerMessage" />
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
