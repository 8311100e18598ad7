<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.global.edit_gatherconfig" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑合作站点</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>站点分类: <sym:DropDownList ID="catedpl" runat="server"><asp:ListItem Value="0">不指定</asp:ListItem><asp:ListItem Value="1">综合商城</asp:ListItem><asp:ListItem Value="2">服饰鞋包</asp:ListItem></sym:DropDownList></div>
<div>采集方式: <asp:RadioButtonList ID="typeidcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">页面规则</asp:ListItem><asp:ListItem Value="1">接口</asp:ListItem></asp:RadioButtonList></div>
<div>站点名称: <sym:TextBox ID="sitenametb" runat="server" CanBeNull="必填" /></div>
<div>免运费: <asp:CheckBox ID="isfreecb" runat="server" /></div>
<div>域名: <sym:TextBox ID="domaintb" runat="server" CanBeNull="必填" /></div>
<div>商品地址规则: <sym:TextBox ID="productUrltb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>站点Logo: <sym:TextBox ID="logotb" runat="server" /></div>
<div>描述: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>编码: <sym:TextBox ID="encodingtb" runat="server" Text="utf-8" /></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></div>
<div>状态: <asp:RadioButtonList ID="statusidcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">启用</asp:ListItem><asp:ListItem Value="0">停用</asp:ListItem></asp:RadioButtonList></div>
<div>卖家规则: <sym:TextBox ID="shopkeepertb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>标题规则: <sym:TextBox ID="titletb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>价格规则: <sym:TextBox ID="pricetb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>图片规则: <sym:TextBox ID="coverimagetb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>运费规则: <sym:TextBox ID="shippingPricetb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>所在地规则: <sym:TextBox ID="currentDisttb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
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
