<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.points_log" MasterPageFile="~/usercenter/User.master" Title="积分记录" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>积分记录</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无积分记录">
<Columns>
<asp:BoundField HeaderText="时间" DataField="ChangeTime" />
<asp:TemplateField HeaderText="来源"><ItemTemplate><%# GetAction(Eval("ActionCode")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="积分" DataField="PayPoints" DataFormatString="{0:0}" />
<asp:BoundField HeaderText="说明" DataField="ChangeDesc" />
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
