<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay_offline" MasterPageFile="~/usercenter/User.master" Title="信用卡充值" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2>信用卡充值</h2>
<div>信用卡: <asp:DropDownList ID="carddpl" runat="server" />
<asp:CustomValidator ID="cardValidator" runat="server" OnServerValidate="cardValidator_ServerValidate" ControlToValidate="carddpl" ErrorMessage="请选择信用卡" Display="Dynamic" />
<a href="creditCard.aspx">管理信用卡</a></div>
<div>充值金额: <sym:TextBox ID="amounttb" runat="server" CanBeNull="必填" MinimumValue="0.01" /> 元</div>
<asp:Button ID="addbtn" runat="server" Text="提交充值申请" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
