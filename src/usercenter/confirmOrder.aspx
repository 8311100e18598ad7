<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.confirmOrder" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>确认收货</h2>
<table>
<tr><th>订单号：</th><td><%# oi?.OrderNo %></td></tr>
<tr><th>配送线路：</th><td><%# Server.HtmlEncode(oi?.ShippingName) %> <%# siInfo %></td></tr>
<tr><th>收件人：</th><td><%# Server.HtmlEncode(oi?.ShipTo) %> <%# Server.HtmlEncode(oi?.Address) %></td></tr>
<tr><th>重量：</th><td><%# oi?.Weight %></td></tr>
<tr><th>运费：</th><td><%# oi?.CurrencyCode %><%# oi?.ShippingPrice.ToString("N2") %></td></tr>
<tr><th>订单金额：</th><td><%# oi?.CurrencyCode %><%# oi?.TotalPrice.ToString("N2") %></td></tr>
<tr><th>状态：</th><td><%# oi == null ? "" : GetShippingStatus(oi.ShippingStatus, oi.StatusId) %></td></tr>
</table>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<p>请确认您已收到该订单的全部包裹。</p>
<sym:Button ID="confirmBtn" runat="server" Text="确认收货" OnClick="confirmBtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<p>订单已确认收货，感谢您的支持！欢迎对本次服务进行评价。</p>
<sym:Button ID="confirm2" runat="server" Text="评价订单" OnClick="confirm2_Click" />
</asp:View>
<asp:View ID="View3" runat="server">
<table>
<tr><th>评价：</th><td><asp:RadioButtonList ID="appraiseCb" runat="server" RepeatLayout="Flow">
<asp:ListItem Value="2" Selected="True">好评</asp:ListItem>
<asp:ListItem Value="1">中评</asp:ListItem>
<asp:ListItem Value="0">差评</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><th>评价内容：</th><td><sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" CanBeNull="必填" /></td></tr>
</table>
<sym:Button ID="addappraiseBtn" runat="server" Text="提交评价" OnClick="addappraiseBtn_Click" />
</asp:View>
<asp:View ID="View4" runat="server">
<asp:Literal ID="appInfo" runat="server" />
<sym:Button ID="backbtn" runat="server" Text="返回我的订单" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
</asp:MultiView>
</asp:Content>
