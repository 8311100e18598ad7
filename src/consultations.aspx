<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.consultations" %>
<%@ Register Src="~/include/control/AparentControl1.ascx" TagName="AparentControl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/HeaderControl.ascx" TagName="HeaderControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/FooterControl.ascx" TagName="FooterControl" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AparentControl1 ID="AparentControl11" runat="server" />
<uc:HeaderControl ID="HeaderControl1" runat="server" />
<ul class="consultations">
<asp:Repeater ID="ConRep" runat="server">
<ItemTemplate><li><div class="ask"><%# Symevik.Core.UserCenter.GetSecretUserName((int)Eval("UserId")) %> 问：<strong><%# HttpUtility.HtmlEncode((string)Eval("Title")) %></strong> <%# HttpUtility.HtmlEncode((string)Eval("Message")) %> <span><%# Eval("AddTime") %></span></div>
<div class="rp">管理员回答：<%# Eval("ReplyMessage") %> <span><%# Eval("ReplyTime") %></span></div></li></ItemTemplate>
</asp:Repeater>
</ul>
<h2>在线咨询</h2>
<div>标题: <sym:TextBox ID="titletb" runat="server" /></div>
<div>咨询人: <asp:Label ID="userInfo" runat="server" Text='<%# userid > 0 ? username : "游客" %>' /></div>
<div>咨询内容: <sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" CanBeNull="必填" ErrorMessage="请输入咨询内容" /></div>
<asp:ImageButton ID="askbtn" runat="server" AlternateText="提交" OnClick="askbtn_Click" />
<uc:FooterControl ID="FooterControl1" runat="server" />
</form>
</body>
</html>
