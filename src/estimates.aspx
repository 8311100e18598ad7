<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.estimates" MasterPageFile="~/Site1.Master" %>
<%@ Register Src="~/include/control/SideNavControl.ascx" TagName="SideNavControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:SideNavControl ID="SideNavControl1" runat="server" />
<div>housedpl: <asp:DropDownList ID="housedpl" runat="server" /></div>
<div>destdpl: <asp:DropDownList ID="destdpl" runat="server" /></div>
<div>housedpl2: <asp:DropDownList ID="housedpl2" runat="server" /></div>
<div>housedcl: <asp:RadioButtonList ID="housedcl" runat="server" /></div>
<div>areadpl: <asp:DropDownList ID="areadpl" runat="server" /></div>
<asp:HiddenField ID="role_json" runat="server" />
<asp:HiddenField ID="house_json" runat="server" />
</asp:Content>
