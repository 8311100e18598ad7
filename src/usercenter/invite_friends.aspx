<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.invite_friends" MasterPageFile="~/usercenter/User.master" Title="邀请好友" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>您的邀请链接: <sym:TextBox ID="referLinktb" runat="server" ReadOnly="true" Columns="70" /></div>
<div>好友通过此链接注册成功后，您将获得积分奖励。</div>
<h3>邀请所得积分</h3>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="还没有通过邀请获得的积分。">
<Columns>
<asp:BoundField DataField="ChangeTime" HeaderText="时间" />
<asp:BoundField DataField="ChangeDesc" HeaderText="说明" />
<asp:BoundField DataField="PayPoints" HeaderText="积分" DataFormatString="{0:0}" />
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
