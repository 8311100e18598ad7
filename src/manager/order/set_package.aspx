<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.set_package" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>称重打包</title>
<script type="text/javascript">
// Each box's inputs carry its DeliveryId in rel; the checks mark a wrong number, and buildItems() puts the boxes as
// JSON ({id,name,weight,length,width,height}) into the hidden itemListtb the page reads.
function num(id, box) {
    var v = document.getElementById(id + "_" + box).value, ok = v != "" && !isNaN(v) && parseFloat(v) >= 0;
    document.getElementById("dinfo_" + box).innerHTML = ok ? "" : "请输入正确的数字";
    return ok;
}
function checkCnt(box) { return true; }
function checkWeight(box) { return num("delivery", box); }
function checkLength(box) { return num("length", box); }
function checkWidth(box) { return num("width", box); }
function checkHeight(box) { return num("height", box); }
function buildItems() {
    var items = [], boxes = document.getElementsByClassName("cnt");
    for (var i = 0; i < boxes.length; i++) {
        var id = boxes[i].getAttribute("rel");
        if (!(checkWeight(id) && checkLength(id) && checkWidth(id) && checkHeight(id))) return false;
        items.push({ id: parseInt(id), name: boxes[i].value,
            weight: parseFloat(document.getElementById("delivery_" + id).value), length: parseFloat(document.getElementById("length_" + id).value),
            width: parseFloat(document.getElementById("width_" + id).value), height: parseFloat(document.getElementById("height_" + id).value) });
    }
    document.getElementById("<%= itemListtb.ClientID %>").value = encodeURIComponent(JSON.stringify(items));
    return items.length > 0;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr id="orderNoTR" runat="server"><th>订单号：</th><td><asp:Label ID="OrderNotb" runat="server" /></td></tr>
<tr><th>配送线路：</th><td><asp:DropDownList ID="shippingdpl" runat="server" /></td></tr>
<tr><th>包裹：</th><td><ul><%= deliveryHtml %></ul></td></tr>
<tr><th>预报总重量：</th><td><span id="weightL" runat="server"></span> <asp:HiddenField ID="weighttb" runat="server" /><asp:HiddenField ID="heavyWeighttb" runat="server" /></td></tr>
<tr><th>实收运费：</th><td><sym:TextBox ID="shippingPricetb" runat="server" CanBeNull="必填" MinimumValue="0" /> <%= symbol %>（<%= currencyName %>）
<asp:HiddenField ID="shippingIdtb" runat="server" /><asp:HiddenField ID="discounttb" runat="server" /></td></tr>
<tr><th>操作费：</th><td><sym:TextBox ID="operaterPricetb" runat="server" CanBeNull="必填" MinimumValue="0" /> <asp:Label ID="operateDescL" runat="server" /></td></tr>
<tr><th>服务费：</th><td><sym:TextBox ID="optionPricetb" runat="server" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>保管费：</th><td><sym:TextBox ID="custodialFeetb" runat="server" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>增值服务费：</th><td><sym:TextBox ID="servicePricetb" runat="server" CanBeNull="必填" MinimumValue="0" /> <%= ShowServiceList() %></td></tr>
<tr><th>自动扣款：</th><td><asp:RadioButtonList ID="autopaycb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0">否</asp:ListItem>
<asp:ListItem Value="1">是</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr id="aaa" runat="server"><th>付款链接：</th><td>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<asp:CheckBox ID="paylink" runat="server" Text="发送付款链接" OnCheckedChanged="paylink_CheckedChanged" AutoPostBack="true" />
<sym:TextBox ID="payLinktb" runat="server" />
</ContentTemplate>
</asp:UpdatePanel></td></tr>
</table>
<asp:HiddenField ID="userMoneytb" runat="server" />
<asp:HiddenField ID="itemListtb" runat="server" />
<asp:HiddenField ID="houseIdtb" runat="server" />
<sym:Button ID="addbtn" runat="server" Text="打包" OnClick="addbtn_Click" OnClientClick="return buildItems();" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
