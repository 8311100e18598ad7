<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myAddinLog" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>充值记录</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无充值记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ChangeTime" />
<asp:BoundField HeaderText="金额" DataField="UserMoney" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="说明" DataField="ChangeDesc" />
<asp:TemplateField HeaderText="详细"><ItemTemplate><a href="log_detail.aspx?id=<%# Eval("LogId") %>">查看</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<a href="myAcountLog.aspx">充值申请记录</a> <a href="pay.aspx">在线充值</a> <a href="pay_offline.aspx">信用卡充值</a>
</asp:Content>
