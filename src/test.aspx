<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.test" MasterPageFile="~/Site1.Master" %>
<%@ Register Src="~/include/control/SideNavControl.ascx" TagName="SideNavControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:SideNavControl ID="SideNavControl1" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
