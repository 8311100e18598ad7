<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.buy_prepaid" MasterPageFile="~/usercenter/User.master" Title="购买充值卡" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>购买充值卡</h2>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无可购买的充值卡">
<Columns>
<asp:BoundField HeaderText="卡名" DataField="CardName" />
<asp:BoundField HeaderText="面值" DataField="ParValue" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="售价" DataField="Price" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="说明" DataField="Description" HtmlEncode="false" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="prepaid_buyNow.aspx?id=<%# Eval("PrepaidId") %>">购买</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</asp:Content>
