<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.OperateInfo" %>
<asp:Literal ID="opInfo" runat="server" />
