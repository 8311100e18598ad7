<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.FooterControl" %>
<%@ Register Src="~/include/control/LinkControl.ascx" TagName="LinkControl" TagPrefix="uc" %>
<div class="footer">
<div class="bottomad"><%# bottomad %></div>
<div class="helplink"><%# GetBottomLink() %></div>
<uc:LinkControl ID="LinkControl1" runat="server" />
<div class="copyright"><%# Server.HtmlDecode(config.CopyRight) %> &nbsp; <%# config.CompanyName %> 电话: <%# config.Tel %> 邮箱: <%# config.Email %> 地址: <%# config.Address %></div>
</div>
