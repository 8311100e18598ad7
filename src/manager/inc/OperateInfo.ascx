<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.OperateInfo" %>
<div class="operate_info"><% if (opImg != string.Empty) { %><img src="<%= opImg %>" alt="" /> <% } %><asp:Literal ID="opInfo" runat="server" /></div>
