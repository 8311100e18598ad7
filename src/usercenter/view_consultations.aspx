<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.view_consultations" MasterPageFile="~/usercenter/User.master" Title="咨询详细" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2><%# Server.HtmlEncode(ci.Title) %></h2>
<div>咨询时间: <%# ci.AddTime %></div>
<div class="message"><%# Server.HtmlEncode(ci.Message) %></div>
<h3>回复</h3>
<div><%# ci.Reply ? ci.ReplyTime : "尚未回复" %></div>
<div class="reply"><%# ci.ReplyMessage %></div>
<a href="myConsultations.aspx">返回</a>
</asp:Content>
