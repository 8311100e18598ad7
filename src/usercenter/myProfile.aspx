<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myProfile" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Literal ID="storageNoL" runat="server" />
<div>nametb: <sym:TextBox ID="nametb" runat="server" /></div>
<div>lastnametb: <sym:TextBox ID="lastnametb" runat="server" /></div>
<asp:Label ID="oldemailtb" runat="server" />
<div>newemailtb: <sym:TextBox ID="newemailtb" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>countrydpl: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>provincedpl: <sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<div>idcardtb: <sym:TextBox ID="idcardtb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<asp:Label ID="mobileL" runat="server" />
<div>mobiletb: <sym:TextBox ID="mobiletb" runat="server" /></div>
<asp:Label ID="mobileHint" runat="server" />
<div>addresstb1: <sym:TextBox ID="addresstb1" runat="server" /></div>
<div>addresstb2: <sym:TextBox ID="addresstb2" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>wwtb: <sym:TextBox ID="wwtb" runat="server" /></div>
<div>qqtb: <sym:TextBox ID="qqtb" runat="server" /></div>
<div>alipaytb: <sym:TextBox ID="alipaytb" runat="server" /></div>
<div>alipayHoldertb: <sym:TextBox ID="alipayHoldertb" runat="server" /></div>
<div>weixintb: <sym:TextBox ID="weixintb" runat="server" /></div>
<div>remarktb: <sym:TextBox ID="remarktb" runat="server" /></div>
<div>asktb: <sym:TextBox ID="asktb" runat="server" /></div>
<div>ansowertb: <sym:TextBox ID="ansowertb" runat="server" /></div>
<asp:Label ID="ansowerHint" runat="server" />
<table><tr id="checkMobile" runat="server"><td></td></tr></table>
<div>mobiletb2: <sym:TextBox ID="mobiletb2" runat="server" /></div>
<asp:Button ID="changebtn" runat="server" Text="changebtn" OnClick="changebtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
