<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myLog" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>交易记录</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ActionTime" />
<asp:BoundField HeaderText="编号" DataField="ItemId" />
<asp:BoundField HeaderText="记录" DataField="Remark" />
<asp:BoundField HeaderText="操作人" DataField="UserName" />
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
