<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay_order" MasterPageFile="~/usercenter/User.master" Title="支付订单" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2>支付订单</h2>
<table>
<tr><td>订单号:</td><td><asp:Label ID="orderNoL" runat="server" /></td></tr>
<tr><td>应付金额:</td><td><asp:Literal ID="totalPriceL" runat="server" /></td></tr>
<tr><td>账户余额:</td><td><asp:Label ID="usermoneyL" runat="server" /></td></tr>
<tr><td>优惠券号:</td><td><sym:TextBox ID="couponSNtb" runat="server" /><asp:HiddenField ID="couponValuetb" runat="server" /></td></tr>
<tr id="paypointTr" runat="server"><td>使用积分:</td><td><sym:TextBox ID="paypointstb" runat="server" Text="0" />
(最多 <%= maxPointstb.Value %> 点)
<asp:RangeValidator ID="payPointsRange" runat="server" ControlToValidate="paypointstb" Type="Integer" MinimumValue="0" MaximumValue="0" ErrorMessage="*" Display="Dynamic" /></td></tr>
</table>
<asp:HiddenField ID="maxPointstb" runat="server" />
<asp:HiddenField ID="totalPrictb" runat="server" />
<asp:HiddenField ID="userMoneytb" runat="server" />
<asp:Button ID="paybtn" runat="server" Text="确认支付" OnClick="paybtn_Click" />
<asp:Label ID="hintL" runat="server" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
