<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.Default" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/ArticleListControl2.ascx" TagName="ArticleListControl2" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div class="userinfo">
<asp:Image ID="avatarImg" runat="server" AlternateText="头像" Width="82" Height="82" /> <a href="upload_avatar.aspx">更换头像</a>
<div>用户名: <span id="userName"><%= Server.HtmlEncode(oluserinfo.UserName) %></span></div>
<div>仓库编号: <span id="storageNo"><%= Server.HtmlEncode(oluserinfo.StorageNo) %></span></div>
<div>账户余额: <span id="userMoney"><%= oluserinfo.UserMoney.ToString("0.00") %></span> <a href="pay.aspx">充值</a></div>
<div>冻结金额: <span id="frozenMoney"><%= oluserinfo.FrozenMoeny.ToString("0.00") %></span></div>
<div>积分: <span id="payPoints"><%= oluserinfo.PayPoints %></span> <a href="points.aspx">我的积分</a></div>
<div>注册时间: <%= oluserinfo.JoinDate.ToString("yyyy-MM-dd HH:mm") %> 上次登录: <%= oluserinfo.LastLog.ToString("yyyy-MM-dd HH:mm") %></div>
</div>
<h3>仓库地址</h3>
<asp:Repeater ID="warehouseRp" runat="server" DataSource="<%# iwi %>">
<ItemTemplate>
<table class="warehouse">
<tr><th colspan="2"><%# Eval("HouseName") %></th></tr>
<tr><td>收件人(Name):</td><td><%# Server.HtmlEncode(Eval("FirstName").ToString().Replace("{firstname}", oluserinfo.FirstName)) %> <%# Server.HtmlEncode(Eval("LastName").ToString().Replace("{lastname}", oluserinfo.LastName)) %></td></tr>
<tr><td>地址(Address):</td><td><%# Eval("Address") %> <%# Server.HtmlEncode(oluserinfo.StorageNo) %></td></tr>
<tr><td>城市(City):</td><td><%# Eval("City") %></td></tr>
<tr><td>州(State):</td><td><%# Eval("Province") %></td></tr>
<tr><td>邮编(Zip):</td><td><%# Eval("ZipCode") %></td></tr>
<tr><td>电话(Tel):</td><td><%# Eval("Tel") %></td></tr>
<tr><td>备注:</td><td><%# Eval("Note") %></td></tr>
</table>
</ItemTemplate>
</asp:Repeater>
<h3><a href="bulletin.aspx">网站公告</a></h3>
<uc:ArticleListControl2 ID="ArticleListControl21" runat="server" CategoryId="3" Number="5" />
</asp:Content>
