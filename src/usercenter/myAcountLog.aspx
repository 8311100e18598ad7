<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myAcountLog" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>充值申请记录</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无充值记录">
<Columns>
<asp:BoundField HeaderText="编号" DataField="Id" />
<asp:BoundField HeaderText="申请时间" DataField="AddTime" />
<asp:BoundField HeaderText="金额" DataField="Amount" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="支付方式" DataField="Payment" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("IsPaid").ToString() == "1" ? "已到账" : (Eval("IsPaid").ToString() == "0" ? "未到账" : "已取消") %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="到账时间" DataField="PaidTime" />
<asp:BoundField HeaderText="备注" DataField="UserNote" />
<asp:BoundField HeaderText="处理说明" DataField="AdminNote" />
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
