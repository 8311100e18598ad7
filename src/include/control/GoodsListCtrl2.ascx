<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.GoodsListCtrl2" %>
<div class="goodslist2"><h3>推荐商品</h3><ul>
<asp:Repeater ID="eliteProductRp" runat="server">
<ItemTemplate><li><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank" title="<%# Eval("Title") %>"><img src="<%# Eval("TitleImage") %>" alt="<%# Eval("Title") %>" /></a><span class="name"><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank"><%# Eval("Title") %></a></span></li></ItemTemplate>
</asp:Repeater>
</ul><ul>
<asp:Repeater ID="eliteProductRp2" runat="server">
<ItemTemplate><li><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank" title="<%# Eval("Title") %>"><img src="<%# Eval("TitleImage") %>" alt="<%# Eval("Title") %>" /></a><span class="name"><a href="<%# Symevik.Core.Contents.AspxUrlRewriter((int)Eval("ModelId"), (int)Eval("CategoryId"), (int)Eval("CntId"), 0, (string)Eval("ExtLink")) %>" target="_blank"><%# Eval("Title") %></a></span></li></ItemTemplate>
</asp:Repeater>
</ul></div>
