<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.test" MasterPageFile="~/Site1.Master" %>
<%@ Register Src="~/include/control/SideNavControl.ascx" TagName="SideNavControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:SideNavControl ID="SideNavControl1" runat="server" />
<div class="article">
<h1><%# articleInfo.Title %></h1>
<div class="info">作者: <%# articleInfo.Author %> &nbsp; 时间: <%# articleInfo.AddTime %> &nbsp; 浏览: <%# articleInfo.Hits %></div>
<h2><%# ptitle %></h2>
<div class="cnt"><%# content %></div>
<sym:Pager ID="Pager1" runat="server" PageSize="1" RecoardCount='<%# Symevik.Core.Contents.GetPages(articleInfo.CntId, string.Empty, articleInfo.Message).Count %>' />
</div>
</asp:Content>
