<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_address" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>addressNametb: <sym:TextBox ID="addressNametb" runat="server" /></div>
<div>shiptotb: <sym:TextBox ID="shiptotb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>mobiletb: <sym:TextBox ID="mobiletb" runat="server" /></div>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>countrydpl: <sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>provincedpl: <sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>remarktb: <sym:TextBox ID="remarktb" runat="server" /></div>
<table><tr id="upcardTr" runat="server"><td></td></tr></table>
<div>upcardcb: <asp:CheckBox ID="upcardcb" runat="server" /></div>
<div>idnotb: <sym:TextBox ID="idnotb" runat="server" /></div>
<div>idPositiveUp: <asp:FileUpload ID="idPositiveUp" runat="server" /></div>
<asp:Image ID="idImage" runat="server" />
<div>idObverseUp: <asp:FileUpload ID="idObverseUp" runat="server" /></div>
<asp:Image ID="idoImg" runat="server" />
<table><tr id="isCompanyTr" runat="server"><td></td></tr></table>
<div>isCompanycb: <asp:CheckBox ID="isCompanycb" runat="server" /></div>
<div>companytb: <sym:TextBox ID="companytb" runat="server" /></div>
<table><tr id="uplinTr" runat="server"><td></td></tr></table>
<div>licenseUp: <asp:FileUpload ID="licenseUp" runat="server" /></div>
<asp:Image ID="licenseImg" runat="server" />
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
