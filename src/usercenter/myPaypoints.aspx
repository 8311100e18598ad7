<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myPaypoints" MasterPageFile="~/usercenter/User.master" Title="我的积分" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的积分</h2>
<div>可用积分: <%= oluserinfo.PayPoints %> 点</div>
<div>其中注册赠送: <%= acountDetail.RegPoints %> 点，充值获得: <%= acountDetail.AddInPoints %> 点，推广获得: <%= acountDetail.PromotionPoints %> 点</div>
<div>每点积分可抵扣 <%= config.PayPoints %> 元</div>
<a href="points_log.aspx">积分记录</a>
</asp:Content>
