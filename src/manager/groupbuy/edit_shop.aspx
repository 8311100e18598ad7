<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.groupbuy.edit_shop" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑团购商铺</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>商铺名称: <sym:TextBox ID="storeNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写商铺名称" /></div>
<div>商铺网址: <sym:TextBox ID="storeUrltb" runat="server" CanBeNull="必填" ErrorMessage="请填写商铺网址" /></div>
<div>商铺Logo: <sym:TextBox ID="storeLogotb" runat="server" /></div>
<div>掌柜: <sym:TextBox ID="salertb" runat="server" /></div>
<div>信用等级: <sym:DropDownList ID="saleratedpl" runat="server">
<asp:ListItem Value="0">无</asp:ListItem><asp:ListItem Value="1">一心</asp:ListItem><asp:ListItem Value="2">二心</asp:ListItem><asp:ListItem Value="3">三心</asp:ListItem><asp:ListItem Value="4">四心</asp:ListItem><asp:ListItem Value="5">五心</asp:ListItem>
<asp:ListItem Value="6">一钻</asp:ListItem><asp:ListItem Value="7">二钻</asp:ListItem><asp:ListItem Value="8">三钻</asp:ListItem><asp:ListItem Value="9">四钻</asp:ListItem><asp:ListItem Value="10">五钻</asp:ListItem>
<asp:ListItem Value="11">一冠</asp:ListItem><asp:ListItem Value="12">二冠</asp:ListItem><asp:ListItem Value="13">三冠</asp:ListItem><asp:ListItem Value="14">四冠</asp:ListItem><asp:ListItem Value="15">五冠</asp:ListItem>
</sym:DropDownList></div>
<div>信用评价地址: <sym:TextBox ID="rateUrltb" runat="server" /></div>
<div>好评率: <sym:TextBox ID="favRatetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>宝贝与描述相符: <sym:TextBox ID="goodsPercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>卖家的服务态度: <sym:TextBox ID="servicePercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>卖家发货的速度: <sym:TextBox ID="shippingPercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>商铺介绍: <FCKeditorV2:FCKeditor ID="introtb" runat="server" Height="200" /></div>
<div>所在网站: <sym:TextBox ID="siteNametb" runat="server" /></div>
<div>网站地址: <sym:TextBox ID="siteUrltb" runat="server" /></div>
<div>排序: <sym:TextBox ID="sortIdtb" runat="server" Text="0" /></div>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
