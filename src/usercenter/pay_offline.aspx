<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.pay_offline" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>carddpl: <asp:DropDownList ID="carddpl" runat="server" /></div>
<asp:CustomValidator ID="cardValidator" runat="server" OnServerValidate="cardValidator_ServerValidate" ControlToValidate="carddpl" ErrorMessage="*" Display="Dynamic" />
<div>amounttb: <sym:TextBox ID="amounttb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
