<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_creditCard" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>cardtypedpl: <asp:DropDownList ID="cardtypedpl" runat="server" /></div>
<div>cardholdertb: <sym:TextBox ID="cardholdertb" runat="server" /></div>
<div>cardNotb: <sym:TextBox ID="cardNotb" runat="server" /></div>
<div>cvvtb: <sym:TextBox ID="cvvtb" runat="server" /></div>
<div>expirationDatetb: <sym:TextBox ID="expirationDatetb" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>countrydpl: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>provincedpl: <sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>isdefaultcb: <asp:CheckBox ID="isdefaultcb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick1="addbtn_Click1" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
