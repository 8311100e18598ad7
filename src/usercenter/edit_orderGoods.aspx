<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_orderGoods" MasterPageFile="~/usercenter/User.master" Title="修改订单商品" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>修改订单商品</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>商品名称：</th><td><asp:Label ID="titleL" runat="server" /></td></tr>
<tr><th>单价：</th><td><sym:TextBox ID="pricetb" runat="server" CanBeNull="必填" MinimumValue="0" onchange="NeedPay()" /></td></tr>
<tr><th>数量：</th><td><sym:TextBox ID="quantitytb" runat="server" CanBeNull="必填" onchange="NeedPay()" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="quantitytb" Type="Integer" MinimumValue="1" MaximumValue="100000" ErrorMessage="*" Display="Dynamic" /></td></tr>
<tr><th>备注：</th><td><sym:TextBox ID="attributetb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>需补付：</th><td><span id="needpay">0</span></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="确认修改" OnClick="addbtn_Click" />
<asp:HiddenField ID="NeedPaytb" runat="server" Value="0" />
<script type="text/javascript">
var price = document.getElementById("<%= pricetb.ClientID %>"), quantity = document.getElementById("<%= quantitytb.ClientID %>");
var original = parseFloat(price.value) * parseInt(quantity.value, 10);
function NeedPay() {
    var pay = parseFloat(price.value) * parseInt(quantity.value, 10) - original;
    if (isNaN(pay) || pay < 0) pay = 0;
    pay = Math.round(pay * 100) / 100;
    document.getElementById("needpay").innerHTML = pay;
    document.getElementById("<%= NeedPaytb.ClientID %>").value = pay;
}
</script>
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
