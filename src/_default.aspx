<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite._default" MasterPageFile="~/Site1.Master" %>
<%@ Register Src="~/include/control/SideLoginControl.ascx" TagName="SideLoginControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/IndexFocus.ascx" TagName="IndexFocus" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ArticleListControl.ascx" TagName="ArticleListControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/BannerCtrl1.ascx" TagName="BannerCtrl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/BulletinListCtrl.ascx" TagName="BulletinListCtrl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/TabListControl.ascx" TagName="TabListControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ArticleListControl2.ascx" TagName="ArticleListControl2" TagPrefix="uc" %>
<%@ Register Src="~/include/control/GoodsListCtrl1.ascx" TagName="GoodsListCtrl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/GoodsListCtrl2.ascx" TagName="GoodsListCtrl2" TagPrefix="uc" %>
<%@ Register Src="~/include/control/GoodsListCtrl3.ascx" TagName="GoodsListCtrl3" TagPrefix="uc" %>
<%@ Register Src="~/include/control/EliteGoodsCtrl1.ascx" TagName="EliteGoodsCtrl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/OrderGoodsListCtrl1.ascx" TagName="OrderGoodsListCtrl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/OrderGoodsListCtrl2.ascx" TagName="OrderGoodsListCtrl2" TagPrefix="uc" %>
<%@ Register Src="~/include/control/GroupByCtrl1.ascx" TagName="GroupByCtrl1" TagPrefix="uc" %>
<%@ Register Src="~/include/control/GroupListControl.ascx" TagName="GroupListControl" TagPrefix="uc" %>
<%@ Register Src="~/include/control/ShopSiteListControl.ascx" TagName="ShopSiteListControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:BannerCtrl1 ID="BannerCtrl11" runat="server" />
<uc:SideLoginControl ID="SideLoginControl1" runat="server" />
<div>运单查询 (每行一个单号): <sym:TextBox ID="ordernotb" runat="server" TextMode="MultiLine" /></div>
<div>验证码: <sym:TextBox ID="codetb" runat="server" /> <img src="/include/VerifyCode.aspx" alt="" />
<asp:CustomValidator ID="CodeValidator" runat="server" OnServerValidate="CodeValidator_ServerValidate" ErrorMessage="验证码错误" Display="Dynamic" /></div>
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<uc:IndexFocus ID="IndexFocus1" runat="server" />
<uc:ArticleListControl ID="ArticleListControl1" runat="server" CategoryId="2" />
<uc:ArticleListControl ID="ArticleListControl2" runat="server" CategoryId="3" />
<uc:BulletinListCtrl ID="BulletinListCtrl1" runat="server" CategoryId="3" BulletinTitle="网站公告" />
<uc:TabListControl ID="TabListControl1" runat="server" />
<uc:ArticleListControl2 ID="ArticleListControl21" runat="server" CategoryId="4" />
<uc:GoodsListCtrl1 ID="GoodsListCtrl11" runat="server" />
<uc:GoodsListCtrl2 ID="GoodsListCtrl21" runat="server" />
<uc:GoodsListCtrl3 ID="GoodsListCtrl31" runat="server" />
<uc:EliteGoodsCtrl1 ID="EliteGoodsCtrl11" runat="server" />
<uc:OrderGoodsListCtrl1 ID="OrderGoodsListCtrl11" runat="server" />
<uc:OrderGoodsListCtrl2 ID="OrderGoodsListCtrl21" runat="server" />
<uc:GroupByCtrl1 ID="GroupByCtrl11" runat="server" />
<uc:GroupListControl ID="GroupListControl1" runat="server" />
<uc:ShopSiteListControl ID="ShopSiteListControl1" runat="server" />
</asp:Content>
