<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.quick_storage" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>快速入库</title>
<script type="text/javascript">
// Enter in the tracking number box looks the parcel up (inc/check_shippingNo.aspx), Enter in the customer code box
// looks the storage number up (inc/check_codeNo.aspx); neither submits the form.
function doClick(e) {
    if ((e.keyCode || e.which) != 13) return true;
    var t = e.target || e.srcElement, x = new XMLHttpRequest();
    var sn = document.getElementById("<%= storageNotb.ClientID %>");
    if (t.id == "<%= shippingOrdertb.ClientID %>") {
        x.open("GET", "../inc/check_shippingNo.aspx?no=" + encodeURIComponent(t.value), false); x.send(null);
        var r = x.responseText;
        if (r.charAt(0) == "{") {
            var o = JSON.parse(r);
            sn.value = o.StorageNo; document.getElementById("<%= codeNotb.ClientID %>").value = o.CodeNo;
            document.getElementById("<%= weighttb.ClientID %>").value = o.Weight;
            document.getElementById("info").innerHTML = "已预报：" + o.UserName + " " + o.GoodsName;
        } else {
            document.getElementById("info").innerHTML = "未预报的运单，将按入库码与客户编码新增";
        }
    } else {
        x.open("GET", "../inc/check_codeNo.aspx?codeno=" + encodeURIComponent(t.value), false); x.send(null);
        if (x.responseText != "-1") sn.value = x.responseText;
    }
    return false;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>快递单号：</th><td><sym:TextBox ID="shippingOrdertb" runat="server" CanBeNull="必填" ErrorMessage="请填写快递单号" /> <span id="info"></span></td></tr>
<tr><th>客户编码：</th><td><sym:TextBox ID="codeNotb" runat="server" /></td></tr>
<tr><th>入库码：</th><td><sym:TextBox ID="storageNotb" runat="server" CanBeNull="必填" ErrorMessage="请填写入库码" /></td></tr>
<tr><th>重量：</th><td><sym:TextBox ID="weighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>入库仓库：</th><td><asp:RadioButtonList ID="enumIddpl" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></td></tr>
<tr><th>库位：</th><td><sym:TextBox ID="locationtb" runat="server" /></td></tr>
<tr><th>长：</th><td><sym:TextBox ID="lengthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>宽：</th><td><sym:TextBox ID="widthtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>高：</th><td><sym:TextBox ID="heighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><th>问题件：</th><td><asp:CheckBox ID="isproblemcb" runat="server" /></td></tr>
<tr><th>备注：</th><td><sym:TextBox ID="Remarktb" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="入库" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
