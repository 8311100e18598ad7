<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.shipping.edit_shipping" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑配送方式</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>配送方式名称: <sym:TextBox ID="shippingnametb" runat="server" CanBeNull="必填" MaxLength="100" /></div>
<div>支持货到付款: <asp:CheckBox ID="supportCODcb" runat="server" /></div>
<div>打印模板: <asp:DropDownList ID="printTemplatedpl" runat="server" /></div>
<div>配送代码: <sym:TextBox ID="shippingcodetb" runat="server" MaxLength="100" /></div>
<div>起运地: <asp:DropDownList ID="origindpl" runat="server" /></div>
<div>目的地: <asp:DropDownList ID="destinationdpl" runat="server" /></div>
<div>重量单位: <asp:DropDownList ID="weightdpl" runat="server" /></div>
<div>货币: <asp:DropDownList ID="currencydpl" runat="server" /></div>
<div>首重: <sym:TextBox ID="weighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>续重: <sym:TextBox ID="addweighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>体积重系数: <sym:TextBox ID="heavyVolumetb" runat="server" CanBeNull="必填" MinimumValue="1" /></div>
<div>体积重单价: <sym:TextBox ID="volumePricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>最小重量: <sym:TextBox ID="minWeighttb" runat="server" Text="0" MinimumValue="0" /></div>
<div>最低价格: <sym:TextBox ID="minPricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>最大重量: <sym:TextBox ID="maxweighttb" runat="server" Text="0" MinimumValue="0" /></div>
<div>免计体积重: <sym:TextBox ID="freeWeighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>首重价格: <sym:TextBox ID="pricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>续重价格: <sym:TextBox ID="addpricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>折扣: <sym:TextBox ID="discounttb" runat="server" Text="1" CanBeNull="必填" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="discounttb" Type="Double" MinimumValue="0" MaximumValue="1" ErrorMessage="折扣须在0到1之间" Display="Dynamic" /></div>
<div>附加费用: <asp:RadioButtonList ID="addoptionrb" runat="server" OnSelectedIndexChanged="addoptionrb_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1">挂号费</asp:ListItem>
<asp:ListItem Value="2">报关费</asp:ListItem>
<asp:ListItem Value="0" Selected="True">无</asp:ListItem>
</asp:RadioButtonList></div>
<div>附加费用金额: <sym:TextBox ID="otherpricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" Visible="false" /></div>
<div>配送说明: <FCKeditorV2:FCKeditor ID="descriptiontb" runat="server" /></div>
<div>须同意协议: <asp:CheckBox ID="mustAgreecb" runat="server" /></div>
<div>可用注册积分: <asp:CheckBox ID="useRegpointscb" runat="server" /></div>
<div>协议内容: <FCKeditorV2:FCKeditor ID="agreementtb" runat="server" /></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" /></div>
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
