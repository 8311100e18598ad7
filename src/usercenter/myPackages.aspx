<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myPackages" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>取件申请记录</h2>
<div><a href="addPackages.aspx">提交取件申请</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无取件申请">
<Columns>
<asp:BoundField HeaderText="申请时间" DataField="AddTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField HeaderText="联系人" DataField="RealName" />
<asp:BoundField HeaderText="取件地址" DataField="Address" />
<asp:BoundField HeaderText="邮编" DataField="Zipcode" />
<asp:BoundField HeaderText="电话" DataField="Tel" />
<asp:BoundField HeaderText="件数" DataField="Numbers" />
<asp:BoundField HeaderText="取件时间" DataField="BestTime" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (int)Eval("StatusId") == 0 ? "未处理" : "已处理" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
