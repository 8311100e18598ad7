<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GoodsListCtrl1" %>
<div class="goodslist1"><h3>热卖商品</h3><ul>
<asp:Repeater ID="GoodsListRp" runat="server">
<ItemTemplate><li><a href="<%# Eval("ExtLink") %>" target="_blank" title="<%# Eval("GoodsName") %>"><img src="<%# Eval("GoodsThumb").ToString() != string.Empty ? Eval("GoodsThumb") : Eval("GoodsImage") %>" alt="<%# Eval("GoodsName") %>" /></a><span class="name"><a href="<%# Eval("ExtLink") %>" target="_blank"><%# Eval("GoodsName") %></a></span><span class="price">￥<%# Eval("ShopPrice", "{0:0.00}") %></span></li></ItemTemplate>
</asp:Repeater>
</ul></div>
