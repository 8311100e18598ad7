<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.review" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<uc:ArticleListControl ID="ArticleListControl2" runat="server" CategoryId="2" Number="5" ShowTime="false" />
<uc:ArticleListControl ID="ArticleListControl1" runat="server" CategoryId="3" Number="5" ShowTime="false" />
<h2>用户评价</h2>
<ul class="reviews">
<asp:Repeater ID="appraiseRp" runat="server">
<ItemTemplate><li><div class="who"><%# Symevik.Core.UserCenter.GetSecretUserName((int)Eval("UserId")) %> 寄往 <%# GetCityName(Eval("ItemId")) %> 运单号 <%# GetShippingNo(Eval("ItemId")) %> <span><%# Eval("AddTime") %></span></div>
<div class="rate"><%# (int)Eval("Appraise") == 2 ? "好评" : (int)Eval("Appraise") == 1 ? "中评" : "差评" %></div>
<div class="msg"><%# HttpUtility.HtmlEncode((string)Eval("Message")) %></div>
<div class="reply"><%# Eval("SalerMessage") %></div></li></ItemTemplate>
</asp:Repeater>
</ul>
<sym:Pager ID="Pager1" runat="server" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
