<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_creditCard" MasterPageFile="~/usercenter/User.master" Title="编辑信用卡" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2>信用卡信息</h2>
<div>卡类型: <asp:DropDownList ID="cardtypedpl" runat="server">
<asp:ListItem Value="Visa">Visa</asp:ListItem>
<asp:ListItem Value="MasterCard">MasterCard</asp:ListItem>
<asp:ListItem Value="American Express">American Express</asp:ListItem>
<asp:ListItem Value="JCB">JCB</asp:ListItem>
<asp:ListItem Value="Discover">Discover</asp:ListItem>
</asp:DropDownList></div>
<div>持卡人: <sym:TextBox ID="cardholdertb" runat="server" CanBeNull="必填" /></div>
<div>卡号: <sym:TextBox ID="cardNotb" runat="server" CanBeNull="必填" /></div>
<div>CVV: <sym:TextBox ID="cvvtb" runat="server" CanBeNull="必填" /></div>
<div>到期时间: <sym:TextBox ID="expirationDatetb" runat="server" CanBeNull="必填" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<div>账单地址: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" />
<sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true" />
<sym:DropDownList ID="citydpl" runat="server" /></div>
</ContentTemplate>
</asp:UpdatePanel>
<div>详细地址: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>邮编: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div><asp:CheckBox ID="isdefaultcb" runat="server" Text="设为默认" /></div>
<asp:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click1" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
