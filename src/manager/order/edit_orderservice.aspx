<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_orderservice" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>处理增值服务</title>
<script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
<script type="text/javascript">
// Photo service: pictures are uploaded through ../../include/UploadHandler.ashx (it names the saved file in the cookie
// "lastimg"); the pictures left in the list go into attListtb, separated by "|", when the form is sent.
var folder = "/upfiles/service";
function cookie(name) {
    var m = document.cookie.match(new RegExp("(?:^|; )" + name + "=([^;]*)"));
    return m ? decodeURIComponent(m[1]) : "";
}
function addPic(src) {
    var span = document.createElement("span");
    span.innerHTML = "<img src='" + src + "' width='65' height='65' alt='' /><input type='button' value='删除' onclick='this.parentNode.parentNode.removeChild(this.parentNode)' />";
    document.getElementById("attList").appendChild(span);
}
function upload() {
    var f = document.getElementById("picfile");
    if (!f.files.length) return;
    var data = new FormData(); data.append("Filedata", f.files[0]); data.append("folder", folder);
    var x = new XMLHttpRequest(); x.open("POST", "../../include/UploadHandler.ashx", false); x.send(data);
    if (x.responseText == "1") addPic(folder + "/" + cookie("lastimg")); else alert("上传失败");
}
function collect() {
    var list = document.getElementById("attList");
    if (!list) return true;
    var pics = [], imgs = list.getElementsByTagName("img");
    for (var i = 0; i < imgs.length; i++) { if (imgs[i].getAttribute("src") != "") pics.push(imgs[i].getAttribute("src")); }
    document.getElementById("<%= attListtb.ClientID %>").value = pics.join("|");
    return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="attListtb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>申请编号：</th><td><asp:Label ID="recordnoL" runat="server" /></td></tr>
<tr><th>运单：</th><td><asp:HyperLink ID="shippingorderL" runat="server" /></td></tr>
<tr><th>仓库：</th><td><asp:Label ID="housenameL" runat="server" /></td></tr>
<tr><th>服务：</th><td><asp:Label ID="serviceNameL" runat="server" /></td></tr>
<tr><th>重量：</th><td><asp:Label ID="weightL" runat="server" /></td></tr>
<tr><th>服务费：</th><td><asp:Label ID="servicePriceL" runat="server" /></td></tr>
<tr><th>会员说明：</th><td><asp:Label ID="descriptionL" runat="server" /></td></tr>
<tr><th>会员：</th><td><asp:Label ID="userInfoL" runat="server" /></td></tr>
<tr><th>申请时间：</th><td><asp:Label ID="addTimeL" runat="server" /></td></tr>
<tr id="checkTr" runat="server"><th>处理说明：</th><td><sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" ErrorMessage="请填写处理说明" /></td></tr>
<tr id="photoTr" runat="server"><th>样照：</th><td><div id="attList"><asp:Literal ID="attListL" runat="server" /></div>
<input type="file" id="picfile" accept="image/*" /> <input type="button" value="上传" onclick="upload()" /></td></tr>
<tr id="refundTr" runat="server"><th>审核结果：</th><td><asp:RadioButtonList ID="refundcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">通过（取消预报运单）</asp:ListItem>
<asp:ListItem Value="2">不通过</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="处理" OnClick="addbtn_Click" OnClientClick="return collect();" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
