<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addPackages" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>nametb: <sym:TextBox ID="nametb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>numbertb: <sym:TextBox ID="numbertb" runat="server" /></div>
<div>besttimetb: <sym:TextBox ID="besttimetb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
