<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.FooterControl" %>
<%@ Register Src="~/include/control/LinkControl.ascx" TagName="LinkControl" TagPrefix="uc" %>
<uc:LinkControl ID="LinkControl1" runat="server" />
