<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addShipp" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>提交发货</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>出货仓库：</th><td><asp:DropDownList ID="enumIddpl" runat="server" onchange="LoadHouse(this.value)" />
<asp:CustomValidator ID="enumIdVerify" runat="server" ErrorMessage="请选择出货仓库" Display="Dynamic" /></td></tr>
<tr><th>在库包裹：</th><td><div id="parcels"></div>
<asp:HiddenField ID="goodsIdstb" runat="server" />
<asp:HiddenField ID="weightstb" runat="server" />
<asp:HiddenField ID="volumetb" runat="server" />
<asp:HiddenField ID="servicestb" runat="server" />
<asp:HiddenField ID="discounttb" runat="server" />
<asp:HiddenField ID="exchangetb" runat="server" />
<asp:HiddenField ID="weightUnittb" runat="server" />
<asp:HiddenField ID="fixedFeetb" runat="server" />
<asp:HiddenField ID="stretchFeetb" runat="server" /></td></tr>
<tr><th>包裹说明：</th><td><sym:TextBox ID="notetb" runat="server" /></td></tr>
<tr><th>申报价值：</th><td><sym:TextBox ID="goodsPricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" />
<asp:CheckBox ID="needInsurancecb" runat="server" Text="购买保险" /></td></tr>
<tr><th>发货方式：</th><td><asp:RadioButtonList ID="serviceTypecb" runat="server" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">合箱发货</asp:ListItem>
<asp:ListItem Value="1">分箱发货</asp:ListItem>
</asp:RadioButtonList>
<asp:CheckBoxList ID="cargoboxTypecb" runat="server" RepeatLayout="Flow">
<asp:ListItem Value="0">分为一箱</asp:ListItem>
<asp:ListItem Value="1">分为多箱</asp:ListItem>
</asp:CheckBoxList>
箱数：<asp:DropDownList ID="cargoboxNumdpl" runat="server">
<asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem>
<asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem>
<asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem>
</asp:DropDownList></td></tr>
<tr><th>加固：</th><td><asp:DropDownList ID="fixeddpl" runat="server">
<asp:ListItem Value="0" Selected="True">不加固</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem>
<asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem>
</asp:DropDownList>
<asp:CheckBox ID="newBoxcb" runat="server" Text="更换新箱" /></td></tr>
<tr><th>加固说明：</th><td><sym:TextBox ID="fixeddesctb" runat="server" /></td></tr>
<tr><th>增值服务：</th><td><div id="services"></div></td></tr>
<tr><th>配送线路：</th><td><asp:DropDownList ID="shippingdpl" runat="server" onchange="SetShipping(this.value)"><asp:ListItem Value="0">请先选择仓库</asp:ListItem></asp:DropDownList>
<asp:HiddenField ID="shippingtb" runat="server" /></td></tr>
<tr><th>备注：</th><td><sym:TextBox ID="remarktb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>收件地址：</th><td><asp:CheckBoxList ID="addressCb" runat="server" RepeatLayout="Flow" />
<a href="myAddress.aspx">管理收件地址</a></td></tr>
<tr><th>指定客服：</th><td><asp:DropDownList ID="admindpl" runat="server" />
<asp:HiddenField ID="uMoneytb" runat="server" /></td></tr>
<tr id="autoPayTr" runat="server"><th>自动扣款：</th><td><asp:RadioButtonList ID="autopaycb" runat="server" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
<asp:ListItem Value="1">是</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><th></th><td><asp:CheckBox ID="agreecb" runat="server" Text="我已阅读并同意服务条款" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="提交订单" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
<script type="text/javascript">
function Field(id) { return document.getElementById(id); }
function Load(url, done) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(x.responseText); };
    x.open("GET", url, true);
    x.send();
}
function LoadHouse(hid) {
    Field("<%= goodsIdstb.ClientID %>").value = "";
    Field("<%= servicestb.ClientID %>").value = "";
    Field("<%= shippingtb.ClientID %>").value = "";
    Field("parcels").innerHTML = "";
    Field("services").innerHTML = "";
    if (hid <= 0) return;
    Load("/tools/load_orderGoods.aspx?e=" + hid, function (t) { Field("parcels").innerHTML = t; });
    Load("/tools/load_shipping.aspx?hid=" + hid, function (t) { if (t != "-1") Field("<%= shippingdpl.ClientID %>").innerHTML = t; });
    Load("/tools/load_services.aspx?id=" + hid, function (t) {
        if (t == "-1") return;
        Field("services").innerHTML = t;
        var boxes = Field("services").getElementsByTagName("input");
        for (var i = 0; i < boxes.length; i++) boxes[i].onclick = CheckServices;
    });
}
function CheckGoods() {
    var ids = [], weight = 0, volume = 0, boxes = Field("parcels").getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) {
        if (!boxes[i].checked) continue;
        ids.push(boxes[i].value);
        weight += parseFloat(boxes[i].getAttribute("rel"));
        volume += parseFloat(boxes[i].getAttribute("length")) * parseFloat(boxes[i].getAttribute("w")) * parseFloat(boxes[i].getAttribute("h"));
    }
    Field("<%= goodsIdstb.ClientID %>").value = ids.join(",");
    Field("<%= weightstb.ClientID %>").value = weight;
    Field("<%= volumetb.ClientID %>").value = volume;
}
function CheckServices() {
    var ids = [], boxes = Field("services").getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    Field("<%= servicestb.ClientID %>").value = ids.join(",");
}
function SetShipping(id) { Field("<%= shippingtb.ClientID %>").value = id; }
window.onload = function () { var h = Field("<%= enumIddpl.ClientID %>").value; if (h > 0) LoadHouse(h); };
</script>
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
