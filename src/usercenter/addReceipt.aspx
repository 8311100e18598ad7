<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addReceipt" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h2>预报运单</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>到货仓库：</th><td><asp:DropDownList ID="enumIddpl" runat="server" />
<asp:CustomValidator ID="enumIdVl" runat="server" ErrorMessage="请选择到货仓库" Display="Dynamic" /></td></tr>
<tr><th>数量：</th><td><asp:DropDownList ID="quntitydpl" runat="server">
<asp:ListItem Value="1" Selected="True">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem>
<asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem>
<asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem>
<asp:ListItem Value="10">10</asp:ListItem>
</asp:DropDownList>
<asp:CustomValidator ID="quntityVl" runat="server" ErrorMessage="请选择数量" Display="Dynamic" /></td></tr>
<tr><th>快递公司：</th><td><asp:DropDownList ID="shippingNamedpl" runat="server" /></td></tr>
<tr><th>快递单号：</th><td><sym:TextBox ID="shippingOrdertb" runat="server" CanBeNull="必填" ErrorMessage="请填写快递单号" />
<asp:CustomValidator ID="shippingNameVL" runat="server" ErrorMessage="请选择快递公司" Display="Dynamic" /></td></tr>
<tr id="telTR" runat="server"><th>快递电话：</th><td><sym:TextBox ID="shippingTeltb" runat="server" /></td></tr>
<tr><th>申报价值：</th><td><sym:TextBox ID="pricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>重量：</th><td><sym:TextBox ID="weighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>商品名称：</th><td><sym:TextBox ID="goodsNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写商品名称" /></td></tr>
<tr><th>购物网站：</th><td><asp:DropDownList ID="salerdpl" runat="server" /></td></tr>
<tr><th>网站订单号：</th><td><sym:TextBox ID="salerNumbertb" runat="server" /></td></tr>
<tr><th>长：</th><td><sym:TextBox ID="lengthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>宽：</th><td><sym:TextBox ID="widthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>高：</th><td><sym:TextBox ID="heighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>备注：</th><td><sym:TextBox ID="AttributeL" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>购物凭证：</th><td>
<asp:FileUpload ID="certificateUp1" runat="server" /><br />
<asp:FileUpload ID="certificateUp2" runat="server" /><br />
<asp:FileUpload ID="certificateUp3" runat="server" /><br />
<asp:FileUpload ID="certificateUp4" runat="server" /><br />
<asp:FileUpload ID="certificateUp5" runat="server" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="提交" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
