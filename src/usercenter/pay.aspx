<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay" MasterPageFile="~/usercenter/User.master" Title="在线充值" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>在线充值</h2>
<div>充值金额: <sym:TextBox ID="amounttb" runat="server" CanBeNull="必填" MinimumValue="0.01" /> 元</div>
<div>支付方式: <asp:RadioButtonList ID="paytypeListcb" runat="server" OnSelectedIndexChanged="paytypeListcb_SelectedIndexChanged" AutoPostBack="true" RepeatLayout="Flow" /></div>
<div id="agreement" runat="server"></div>
<asp:Button ID="paybtn" runat="server" Text="确认支付" OnClick="paybtn_Click" />
<div><a href="pay_offline.aspx">信用卡充值</a> <a href="myAcountLog.aspx">充值申请记录</a></div>
</asp:Content>
