<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.goods.edit_goods" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑商品</title>
<script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
<script type="text/javascript">
// Attributes and specifications of the chosen goods type come from include/load_attr.aspx (s=0 attributes,
// s=1 specifications); the ticked "set" specifications make one SKU row per combination. FillFields writes
// them into the hidden fields the page reads.
var oldValue = "<%# HttpUtility.JavaScriptStringEncode(oldValue) %>";
function el(id) { return document.getElementById(id); }
function LoadAttr() {
    var t = el("typedpl").value, q = "&id=" + t + "&gid=<%# productId %>";
    Load("../../include/load_attr.aspx?s=0" + q, "attrBox");
    Load("../../include/load_attr.aspx?s=1" + q, "specBox");
}
function Load(url, box) {
    var x = new XMLHttpRequest();
    x.open("GET", url, true);
    x.onload = function () {
        el(box).innerHTML = x.responseText;
        var s = el(box).getElementsByTagName("script");
        for (var i = 0; i < s.length; i++) eval(s[i].text);
    };
    x.send();
}
function LoadParam() { ReloadParam(); }
function Specs(all) {
    var r = [], d = el("specBox").getElementsByTagName("div");
    for (var i = 0; i < d.length; i++) {
        if (!d[i].getAttribute("rel") || (!all && d[i].id.indexOf("set") != 0)) continue;
        var c = [], inp = d[i].getElementsByTagName("input");
        for (var j = 0; j < inp.length; j++) if (inp[j].checked) c.push({ id: inp[j].id, value: inp[j].value, aid: d[i].getAttribute("rel") });
        r.push({ div: d[i].id, items: c });
    }
    return r;
}
function ReloadParam() {
    var old = {}, o = oldValue.split("$"), rows = el("skuBody").getElementsByTagName("tr"), i, j, k;
    for (i = 0; i < o.length; i++) { var p = o[i].split("|"); old[p[0]] = p; }
    for (i = 0; i < rows.length; i++) {
        var v = rows[i].getElementsByTagName("input");
        old[rows[i].getAttribute("data-sign")] = [rows[i].getAttribute("data-sign"), v[0].value, v[1].value, v[2].value];
    }
    var specs = Specs(false), combos = [[]], html = "";
    for (i = 0; i < specs.length; i++) {
        if (specs[i].items.length == 0) continue;
        var next = [];
        for (j = 0; j < combos.length; j++) for (k = 0; k < specs[i].items.length; k++) next.push(combos[j].concat([specs[i].items[k]]));
        combos = next;
    }
    for (i = 0; i < combos.length && combos[0].length > 0; i++) {
        var sign = [], aids = [], vals = [];
        for (j = 0; j < combos[i].length; j++) { sign.push(combos[i][j].id); aids.push(combos[i][j].aid); vals.push(combos[i][j].value); }
        var r = old[sign.join(",")] || ["", "", "", ""];
        html += "<tr data-sign=\"" + sign.join(",") + "\" data-aids=\"" + aids.join(",") + "\" data-vals=\"" + vals.join(",") + "\"><td>" + vals.join(" / ")
            + "</td><td><input size=\"8\" value=\"" + r[1] + "\" /></td><td><input size=\"6\" value=\"" + r[2] + "\" /></td><td><input size=\"12\" value=\"" + r[3] + "\" /></td></tr>";
    }
    el("skuBody").innerHTML = html;
}
function FillFields() {
    var ids = "", vals = "", i, j, f = el("attrBox").getElementsByTagName("*");
    for (i = 0; i < f.length; i++) if (f[i].name && f[i].name.indexOf("ctr") == 0) { ids += f[i].name + "|"; vals += f[i].value + "|"; }
    var specs = Specs(true);
    for (i = 0; i < specs.length; i++) {
        if (specs[i].items.length == 0) continue;
        ids += specs[i].div + "|";
        for (j = 0; j < specs[i].items.length; j++) vals += specs[i].items[j].value + ",";
        vals += "|";
    }
    el("attrIdstb").value = ids;
    el("attrValuetb").value = vals;
    var rows = el("skuBody").getElementsByTagName("tr"), u = "", a = "", v = "", p = "", s = "", n = "";
    for (i = 0; i < rows.length; i++) {
        var inp = rows[i].getElementsByTagName("input");
        u += rows[i].getAttribute("data-sign") + "|"; a += rows[i].getAttribute("data-aids") + "|"; v += rows[i].getAttribute("data-vals") + "|";
        p += inp[0].value + "|"; s += inp[1].value + "|"; n += inp[2].value + "|";
    }
    el("uniquetb").value = u; el("idsListtb").value = a; el("idsValuetb").value = v;
    el("priceListtb").value = p; el("storeListtb").value = s; el("noListtb").value = n;
    var pics = [], imgs = el("attList").getElementsByTagName("img");
    for (i = 0; i < imgs.length; i++) pics.push(imgs[i].getAttribute("src"));
    el("attListtb").value = pics.join("|");
}
// A picture of the album clicked becomes the goods' picture.
function SetThumb(path) {
    el("thumbtb").value = path;
    if (el("thumbImg")) el("thumbImg").src = path;
}
// Album pictures are uploaded through ../../include/UploadHandler.ashx, which names the saved file in the cookie "lastimg".
var folder = "/upfiles/images";
function cookie(name) {
    var m = document.cookie.match(new RegExp("(?:^|; )" + name + "=([^;]*)"));
    return m ? decodeURIComponent(m[1]) : "";
}
function upload() {
    var f = el("picfile");
    if (!f.files.length) return;
    var data = new FormData(); data.append("Filedata", f.files[0]); data.append("folder", folder);
    var x = new XMLHttpRequest(); x.open("POST", "../../include/UploadHandler.ashx", false); x.send(data);
    if (x.responseText != "1") { alert("上传失败"); return; }
    var src = folder + "/" + cookie("lastimg"), span = document.createElement("span");
    span.innerHTML = "<img src='" + src + "' width='65' height='65' alt='' onclick='SetThumb(\"" + src + "\")' /><input type='button' value='删除' onclick='$(this).parent().remove()' />";
    el("attList").appendChild(span);
    f.value = "";
}
window.onload = function () {
    if (el("thumbImg") && el("thumbtb").value == "") el("thumbtb").value = el("thumbImg").getAttribute("src");
    if (el("typedpl") && el("typedpl").value != "0") LoadAttr();
};
</script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="uniquetb" runat="server" />
<asp:HiddenField ID="priceListtb" runat="server" />
<asp:HiddenField ID="storeListtb" runat="server" />
<asp:HiddenField ID="noListtb" runat="server" />
<asp:HiddenField ID="idsValuetb" runat="server" />
<asp:HiddenField ID="idsListtb" runat="server" />
<asp:HiddenField ID="attrIdstb" runat="server" />
<asp:HiddenField ID="attrValuetb" runat="server" />
<asp:HiddenField ID="shopIdtb" runat="server" Value="0" />
<asp:HiddenField ID="cntIdtb" runat="server" />
<asp:HiddenField ID="thumbtb" runat="server" />
<asp:HiddenField ID="attListtb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Literal ID="aboutGoodsL" runat="server" />
<table>
<tr><td>所属栏目:</td><td><sym:DropDownList ID="catedpl" runat="server" /></td></tr>
<tr><td>商品类型:</td><td><sym:DropDownList ID="typedpl" runat="server" onchange="LoadAttr()" />
<asp:CustomValidator ID="TypeValid" runat="server" OnServerValidate="TypeValid_ServerValidate" ControlToValidate="typedpl" EnableClientScript="false" ErrorMessage="请选择商品类型" Display="Dynamic" /></td></tr>
<tr><td>审核状态:</td><td><asp:RadioButtonList ID="statusIdcb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">待审</asp:ListItem>
<asp:ListItem Value="99" Selected="True">已审</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>商品标记:</td><td><asp:CheckBoxList ID="elitecb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="recommand">推荐</asp:ListItem>
<asp:ListItem Value="hot">热销</asp:ListItem>
<asp:ListItem Value="new">新品</asp:ListItem>
<asp:ListItem Value="special">特价</asp:ListItem>
<asp:ListItem Value="sale" Selected="True">上架</asp:ListItem>
<asp:ListItem Value="virtual">虚拟商品</asp:ListItem>
</asp:CheckBoxList></td></tr>
<tr><td>商品名称:</td><td><asp:TextBox ID="goodsNametb" runat="server" Columns="50" />
<asp:RequiredFieldValidator ID="goodsNameValidator" runat="server" ControlToValidate="goodsNametb" EnableClientScript="false" ErrorMessage="请填写商品名称" Display="Dynamic" />
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ControlToValidate="goodsNametb" EnableClientScript="false" ErrorMessage="商品名称不能超过60个字符" Display="Dynamic" /></td></tr>
<tr><td>商品图片:</td><td><asp:Literal ID="thumbImgL" runat="server" /> <asp:Image ID="goodsThumb" runat="server" AlternateText="" /><br />上传缩略图: <asp:FileUpload ID="thumbUp" runat="server" /></td></tr>
<tr><td>商品相册:</td><td><div id="attList"><asp:Literal ID="attListL" runat="server" /></div>
<input type="file" id="picfile" accept="image/*" /> <input type="button" value="上传" onclick="upload()" /></td></tr>
<tr><td>品牌:</td><td><sym:DropDownList ID="branddpl" runat="server" /></td></tr>
<tr><td>供应商:</td><td><sym:DropDownList ID="sullplierdpl" runat="server"><asp:ListItem Value="0">无</asp:ListItem></sym:DropDownList></td></tr>
<tr><td>货号:</td><td><sym:TextBox ID="SKUtb" runat="server" /></td></tr>
<tr><td>销售价:</td><td><sym:TextBox ID="salepricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>市场价:</td><td><sym:TextBox ID="marketpricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>成本价:</td><td><sym:TextBox ID="costpricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>重量:</td><td><sym:TextBox ID="weighttb" runat="server" Text="0" MinimumValue="0" />
<sym:DropDownList ID="weightunitdpl" runat="server"><asp:ListItem Value="0">克</asp:ListItem><asp:ListItem Value="1">千克</asp:ListItem></sym:DropDownList></td></tr>
<tr><td>库存:</td><td><sym:TextBox ID="storetb" runat="server" Text="0" MinimumValue="0" /></td></tr>
<tr><td>单位:</td><td><sym:TextBox ID="unittb" runat="server" /></td></tr>
<tr><td>销量:</td><td><sym:TextBox ID="salestb" runat="server" Text="0" MinimumValue="0" /></td></tr>
<tr><td>库存警告数量:</td><td><sym:TextBox ID="warnnumbertb" runat="server" Text="0" MinimumValue="0" /></td></tr>
<tr><td>商品属性:</td><td><div id="attrBox"></div></td></tr>
<tr><td>商品规格:</td><td><div id="specBox"></div>
<table><thead><tr><th>规格</th><th>价格</th><th>库存</th><th>货号</th></tr></thead><tbody id="skuBody"></tbody></table></td></tr>
<tr><td>商品详情:</td><td><FCKeditorV2:FCKeditor ID="messagetb" runat="server" Height="300" />
<asp:CustomValidator ID="MsgValid" runat="server" OnServerValidate="MsgValid_ServerValidate" ControlToValidate="messagetb" ValidateEmptyText="true" EnableClientScript="false" ErrorMessage="请填写商品详情" Display="Dynamic" /></td></tr>
<tr><td>简要说明:</td><td><sym:TextBox ID="desctb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>运费:</td><td><asp:RadioButtonList ID="isShippingcb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="-1" Selected="True">免运费</asp:ListItem>
<asp:ListItem Value="0">收取运费</asp:ListItem>
</asp:RadioButtonList>
<div><asp:RadioButton ID="commonShipping" runat="server" GroupName="shipping" Text="按商品设定运费" Checked="true" />
平邮: <sym:TextBox ID="mailtb" runat="server" Text="0" MinimumValue="0" Columns="6" />
快递: <sym:TextBox ID="expresstb" runat="server" Text="0" MinimumValue="0" Columns="6" />
EMS: <sym:TextBox ID="emstb" runat="server" Text="0" MinimumValue="0" Columns="6" /></div>
<div><asp:RadioButton ID="standardShipping" runat="server" GroupName="shipping" Text="按标准运费" /></div></td></tr>
<tr><td>赠送等级积分:</td><td><sym:TextBox ID="addranktb" runat="server" Text="0" /></td></tr>
<tr><td>赠送消费积分:</td><td><sym:TextBox ID="addintegraltb" runat="server" Text="0" /></td></tr>
<tr><td>积分购买额度:</td><td><sym:TextBox ID="integraltb" runat="server" Text="0" /></td></tr>
<tr><td>促销:</td><td><asp:CheckBox ID="promotioncb" runat="server" Text="促销价" />
<sym:TextBox ID="PromotePricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" Columns="8" />
开始: <sym:TextBox ID="starttimetb" runat="server" />
结束: <sym:TextBox ID="endtimetb" runat="server" /></td></tr>
<tr><td>SEO标题:</td><td><sym:TextBox ID="titletb" runat="server" /></td></tr>
<tr><td>Meta关键字:</td><td><sym:TextBox ID="metakeytb" runat="server" /></td></tr>
<tr><td>Meta描述:</td><td><sym:TextBox ID="metadesctb" runat="server" /></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" OnClientClick="FillFields();" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
