<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.groupbuy.edit_storegroup" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑网站团购</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h3>团购信息</h3>
<table>
<tr><td>团购分类:</td><td><asp:DropDownList ID="groupcatedpl" runat="server" /></td></tr>
<tr><td>团购名称:</td><td><sym:TextBox ID="groupnametb" runat="server" CanBeNull="必填" ErrorMessage="请填写团购名称" Columns="50" /></td></tr>
<tr><td>限时团购:</td><td><asp:CheckBox ID="isLimitedcb" runat="server" Text="是" /></td></tr>
<tr><td>团购图片:</td><td><sym:TextBox ID="groupImagetb" runat="server" /></td></tr>
<tr><td>开始方式:</td><td><asp:RadioButtonList ID="statusIdcb" runat="server" OnSelectedIndexChanged="statusIdcb_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Selected="True">立即开始</asp:ListItem>
<asp:ListItem Value="0">定时开始</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr id="starttimeTR" runat="server"><td>开始时间:</td><td><sym:TextBox ID="starttimetb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>结束时间:</td><td><sym:TextBox ID="endtimetb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>推荐级别:</td><td><sym:TextBox ID="elitetb" runat="server" Text="0" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="elitetb" Type="Integer" MinimumValue="0" MaximumValue="255" EnableClientScript="false" ErrorMessage="推荐级别为0-255的整数" Display="Dynamic" /></td></tr>
<tr><td>适用范围:</td><td><asp:RadioButtonList ID="allgroupcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">全部商品</asp:ListItem><asp:ListItem Value="0">指定商品</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>运费:</td><td><sym:TextBox ID="shipPricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /> <asp:CheckBox ID="isshippingcb" runat="server" Text="免运费" /></td></tr>
<tr><td>团购介绍:</td><td><FCKeditorV2:FCKeditor ID="introtb" runat="server" Height="200" /></td></tr>
<tr><td>购买凭证:</td><td><FCKeditorV2:FCKeditor ID="prooftb" runat="server" Height="150" /></td></tr>
<tr><td>提示信息:</td><td><FCKeditorV2:FCKeditor ID="messagetb" runat="server" Height="150" /></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" /><asp:HiddenField ID="publishertb" runat="server" Value="0" /></td></tr>
</table>
<div id="quickTR" runat="server" visible="false"><asp:CheckBox ID="quickcb" runat="server" Text="快速添加商品" /> 商品名称: <sym:TextBox ID="goodsNametb" runat="server" /> 图片: <sym:TextBox ID="imgtb" runat="server" /> 来源: <sym:TextBox ID="sourceurltb" runat="server" /> <sym:Button ID="addgoodsbtn" runat="server" Text="添加商品" CausesValidation="false" /></div>
<h3>商铺信息</h3>
<table>
<tr><td>商铺名称:</td><td><sym:TextBox ID="storeNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写商铺名称" /></td></tr>
<tr><td>商铺网址:</td><td><sym:TextBox ID="storeUrltb" runat="server" CanBeNull="必填" ErrorMessage="请填写商铺网址" /></td></tr>
<tr><td>商铺Logo:</td><td><sym:TextBox ID="storeLogotb" runat="server" /></td></tr>
<tr><td>掌柜:</td><td><sym:TextBox ID="salertb" runat="server" /></td></tr>
<tr><td>信用等级:</td><td><sym:DropDownList ID="saleratedpl" runat="server">
<asp:ListItem Value="0">无</asp:ListItem><asp:ListItem Value="1">一心</asp:ListItem><asp:ListItem Value="2">二心</asp:ListItem><asp:ListItem Value="3">三心</asp:ListItem><asp:ListItem Value="4">四心</asp:ListItem><asp:ListItem Value="5">五心</asp:ListItem>
<asp:ListItem Value="6">一钻</asp:ListItem><asp:ListItem Value="7">二钻</asp:ListItem><asp:ListItem Value="8">三钻</asp:ListItem><asp:ListItem Value="9">四钻</asp:ListItem><asp:ListItem Value="10">五钻</asp:ListItem>
<asp:ListItem Value="11">一冠</asp:ListItem><asp:ListItem Value="12">二冠</asp:ListItem><asp:ListItem Value="13">三冠</asp:ListItem><asp:ListItem Value="14">四冠</asp:ListItem><asp:ListItem Value="15">五冠</asp:ListItem>
</sym:DropDownList></td></tr>
<tr><td>信用评价地址:</td><td><sym:TextBox ID="rateUrltb" runat="server" /></td></tr>
<tr><td>好评率:</td><td><sym:TextBox ID="favRatetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>宝贝与描述相符:</td><td><sym:TextBox ID="goodsPercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>卖家的服务态度:</td><td><sym:TextBox ID="servicePercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>卖家发货的速度:</td><td><sym:TextBox ID="shippingPercenttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>所在网站:</td><td><sym:TextBox ID="siteNametb" runat="server" /></td></tr>
<tr><td>网站地址:</td><td><sym:TextBox ID="siteUrltb" runat="server" /></td></tr>
</table>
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
