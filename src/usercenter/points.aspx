<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.points" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的积分</h2>
<div>可用积分: <%= oluserinfo.PayPoints %> 点 &nbsp; <a href="points_log.aspx">积分记录</a></div>
<h3>积分获得记录</h3>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无积分记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ChangeTime" />
<asp:BoundField HeaderText="积分" DataField="PayPoints" DataFormatString="{0:0}" />
<asp:BoundField HeaderText="说明" DataField="ChangeDesc" />
</Columns>
</asp:GridView>
</asp:Content>
