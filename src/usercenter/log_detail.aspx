<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.log_detail" MasterPageFile="~/usercenter/User.master" Title="记录详细" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>记录详细</h2>
<table>
<tr><td>编号:</td><td><%# acountInfo.LogId %></td></tr>
<tr><td>时间:</td><td><%# acountInfo.ChangeTime %></td></tr>
<tr><td>类型:</td><td><%# GetAction(acountInfo.ActionCode, acountInfo.ChangeType) %></td></tr>
<tr><td>余额变动:</td><td><%# acountInfo.UserMoney.ToString("N2") %></td></tr>
<tr><td>抵扣:</td><td><%# acountInfo.FrozenMoney.ToString("N2") %></td></tr>
<tr><td>积分变动:</td><td><%# acountInfo.PayPoints.ToString("0") %></td></tr>
<tr><td>单号:</td><td><%# acountInfo.ItemNo %></td></tr>
<tr><td>说明:</td><td><%# acountInfo.ChangeDesc %></td></tr>
</table>
<a href="myOpLog.aspx">返回</a>
</asp:Content>
