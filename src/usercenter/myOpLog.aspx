<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myOpLog" MasterPageFile="~/usercenter/User.master" Title="交易记录" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div class="tab"><%= tab %></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ChangeTime" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetType(Eval("ChangeType")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# GetAction(Eval("ActionCode"), Eval("ChangeType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="余额变动" DataField="UserMoney" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="抵扣" DataField="FrozenMoney" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="积分变动" DataField="PayPoints" DataFormatString="{0:0}" />
<asp:TemplateField HeaderText="订单"><ItemTemplate><%# GetOrderLink(Eval("ChangeType"), Eval("ItemId"), Eval("ItemNo")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="说明" DataField="ChangeDesc" />
<asp:TemplateField HeaderText="详细"><ItemTemplate><a href="log_detail.aspx?id=<%# Eval("LogId") %>">查看</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
