<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.ShopSiteListControl" %>
<div class="shopsites">
<h3><a href="/mall_list.aspx">海外购物网站</a></h3>
<ul>
<asp:Repeater ID="siteRp" runat="server">
<ItemTemplate><li><a href="<%# Eval("SiteUrl") %>" target="_blank" title="<%# Eval("Description") %>"><%# Eval("Logo").ToString() != string.Empty ? "<img src=\"" + Eval("Logo") + "\" alt=\"" + Eval("SiteName") + "\" />" : Eval("SiteName") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
</div>
