<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.prepaid_buyNow" MasterPageFile="~/usercenter/User.master" Title="购买充值卡" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2>购买充值卡</h2>
<table>
<tr><td>卡名:</td><td><%# prepaidInfo.CardName %></td></tr>
<tr><td>面值:</td><td><%# prepaidInfo.ParValue.ToString("N2") %> 元</td></tr>
<tr><td>售价:</td><td><%# prepaidInfo.Price.ToString("N2") %> 元</td></tr>
<tr><td>账户余额:</td><td><%# oluserinfo.UserMoney.ToString("N2") %> 元</td></tr>
</table>
<asp:Literal ID="hintL" runat="server" />
<asp:Button ID="buybtn" runat="server" Text="确认购买" OnClick="buybtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
