<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay_order" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="orderNoL" runat="server" />
<asp:Literal ID="totalPriceL" runat="server" />
<asp:Label ID="usermoneyL" runat="server" />
<div>couponSNtb: <sym:TextBox ID="couponSNtb" runat="server" /></div>
<asp:HiddenField ID="couponValuetb" runat="server" />
<table><tr id="paypointTr" runat="server"><td></td></tr></table>
<div>paypointstb: <sym:TextBox ID="paypointstb" runat="server" /></div>
<asp:RangeValidator ID="payPointsRange" runat="server" ControlToValidate="paypointstb" ErrorMessage="*" Display="Dynamic" />
<asp:HiddenField ID="maxPointstb" runat="server" />
<asp:HiddenField ID="totalPrictb" runat="server" />
<asp:HiddenField ID="userMoneytb" runat="server" />
<asp:Button ID="paybtn" runat="server" Text="paybtn" OnClick="paybtn_Click" />
<asp:Label ID="hintL" runat="server" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
