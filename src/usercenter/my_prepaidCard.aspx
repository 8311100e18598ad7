<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.my_prepaidCard" MasterPageFile="~/usercenter/User.master" Title="我的充值卡" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的充值卡</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="您还没有充值卡">
<Columns>
<asp:BoundField HeaderText="卡号" DataField="CardNo" />
<asp:BoundField HeaderText="卡名" DataField="CardName" />
<asp:BoundField HeaderText="面值" DataField="OriginalAmount" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="余额" DataField="Balance" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="购买时间" DataField="PaidTime" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("StatusId").ToString() == "1" ? "可用" : "已用完" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<a href="buy_prepaid.aspx">购买充值卡</a>
</asp:Content>
