<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.my_coupon" MasterPageFile="~/usercenter/User.master" Title="我的优惠券" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的优惠券</h2>
<div class="tab"><%= tab %></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无优惠券">
<Columns>
<asp:BoundField HeaderText="券号" DataField="SN" />
<asp:BoundField HeaderText="名称" DataField="CouponName" />
<asp:BoundField HeaderText="面值" DataField="CouponValue" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="有效期至" DataField="ExpireTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="使用者"><ItemTemplate><%# GetUserName(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="使用时间"><ItemTemplate><%# GetUseTime(Eval("LastUse")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("UseStatusId")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
