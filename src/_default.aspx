<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite._default" MasterPageFile="~/Site1.Master" %>
<%@ Register Src="~/include/control/SideLoginControl.ascx" TagName="SideLoginControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/IndexFocus.ascx" TagName="IndexFocus" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:SideLoginControl ID="SideLoginControl1" runat="server" />
<div>运单查询 (每行一个单号): <sym:TextBox ID="ordernotb" runat="server" TextMode="MultiLine" /></div>
<div>验证码: <sym:TextBox ID="codetb" runat="server" /> <img src="/include/VerifyCode.aspx" alt="" />
<asp:CustomValidator ID="CodeValidator" runat="server" OnServerValidate="CodeValidator_ServerValidate" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<uc:IndexFocus ID="IndexFocus1" runat="server" />
<uc:ArticleListControl ID="ArticleListControl1" runat="server" CategoryId="2" />
<uc:ArticleListControl ID="ArticleListControl2" runat="server" CategoryId="3" />
</asp:Content>
