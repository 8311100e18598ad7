<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_ordergoods" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>运单入库</title>
<script type="text/javascript">
// A storage number typed for a new parcel names its member (inc/check_storageNo.aspx answers "userid|username").
function checkStorageNo(box) {
    var x = new XMLHttpRequest();
    x.open("GET", "../inc/check_storageNo.aspx?no=" + encodeURIComponent(box.value), false); x.send(null);
    var r = x.responseText.split("|");
    if (r.length == 2) {
        document.getElementById("<%= userIdtb.ClientID %>").value = r[0];
        document.getElementById("<%= userNametb.ClientID %>").value = r[1];
        document.getElementById("<%= ogStorageNotb.ClientID %>").value = box.value;
    } else {
        alert("未找到该入库码对应的会员");
    }
}
function OpenUserList() { window.open("../inc/admin_selUser.aspx", "seluser", "width=640,height=480"); }
function setUser(name) { document.getElementById("<%= userNametb.ClientID %>").value = name; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>会员入库码：</th><td><sym:TextBox ID="storageNotb" runat="server" onchange="checkStorageNo(this)" /></td></tr>
<tr><th>会员ID：</th><td><sym:TextBox ID="userIdtb" runat="server" CanBeNull="必填" MinimumValue="1" ErrorMessage="请填写会员" /></td></tr>
<tr><th>会员：</th><td><span id="chooseUserSp" runat="server"><sym:TextBox ID="userNametb" runat="server" /> <asp:Literal ID="chooseUser" runat="server" /></span></td></tr>
<tr><th>运单入库码：</th><td><sym:TextBox ID="ogStorageNotb" runat="server" /></td></tr>
<tr><th>快递公司：</th><td><asp:DropDownList ID="shippingNamedpl" runat="server" /></td></tr>
<tr id="telTr" runat="server"><th>快递电话：</th><td><sym:TextBox ID="shippingTeltb" runat="server" /></td></tr>
<tr><th>快递单号：</th><td><sym:TextBox ID="shippingOrdertb" runat="server" CanBeNull="必填" ErrorMessage="请填写快递单号" /></td></tr>
<tr><th>购物网站：</th><td><asp:DropDownList ID="salerdpl" runat="server" /></td></tr>
<tr><th>网站订单号：</th><td><sym:TextBox ID="salerNumbertb" runat="server" /></td></tr>
<tr><th>长：</th><td><sym:TextBox ID="lengthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>宽：</th><td><sym:TextBox ID="widthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>高：</th><td><sym:TextBox ID="heighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>重量：</th><td><sym:TextBox ID="weighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>申报价值：</th><td><sym:TextBox ID="pricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr id="quantityTr" runat="server"><th>数量：</th><td><asp:Label ID="quantityL" runat="server" Text="1" /></td></tr>
<tr id="goodsNameTr" runat="server"><th>商品名称：</th><td><sym:TextBox ID="goodsNametb" runat="server" /></td></tr>
<tr id="attrTr" runat="server"><th>用户备注：</th><td><sym:TextBox ID="AttributeL" runat="server" TextMode="MultiLine" /></td></tr>
<tr id="remarkTr" runat="server"><th>管理备注：</th><td><sym:TextBox ID="Remarktb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>到货仓库：</th><td><asp:DropDownList ID="enumIddpl" runat="server" /></td></tr>
<tr><th>库位：</th><td><sym:TextBox ID="locationtb" runat="server" /></td></tr>
<tr><th>问题件：</th><td><asp:CheckBox ID="isProblemcb" runat="server" /></td></tr>
<tr><th>状态：</th><td><asp:RadioButtonList ID="statuscb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">未入库</asp:ListItem>
<asp:ListItem Value="1">确认入库</asp:ListItem>
</asp:RadioButtonList></td></tr>
<%= html %>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:Panel ID="opPanel" runat="server"><a href="print_oginfo.aspx?ids=<%= idtb.Value %>" target="_blank">打印入库单</a></asp:Panel>
<asp:HiddenField ID="idtb" runat="server" />
<sym:Button ID="backbtn2" runat="server" Text="返回" CausesValidation="false" OnClientClick="location.href='admin_storage.aspx';return false;" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
