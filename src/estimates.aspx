<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.estimates" MasterPageFile="~/Site1.Master" Title="运费估算" %>
<%@ Register Src="~/include/control/SideNavControl.ascx" TagName="SideNavControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
<uc:SideNavControl ID="SideNavControl1" runat="server" />
<h2>运费估算</h2>
<div>发货仓库: <asp:DropDownList ID="housedpl" runat="server" /></div>
<div>目的地: <asp:DropDownList ID="destdpl" runat="server" /></div>
<div>重量: <input type="text" id="est_w" /></div>
<div>长: <input type="text" id="est_l" value="0" /> 宽: <input type="text" id="est_wi" value="0" /> 高: <input type="text" id="est_h" value="0" /></div>
<div><input type="button" id="est_btn" value="估算" onclick="LoadEstimate()" /></div>
<div id="est_result"></div>

<h2>运输线路</h2>
<div>发货仓库: <asp:DropDownList ID="housedpl2" runat="server" /></div>
<div>目的地: <asp:DropDownList ID="areadpl" runat="server" /></div>
<div><input type="button" id="line_btn" value="查询线路" onclick="LoadLines()" /></div>
<div id="line_result"></div>

<h2>仓库地址</h2>
<div><asp:RadioButtonList ID="housedcl" runat="server" onclick="ShowHouse()" /></div>
<div id="house_result"></div>
<asp:HiddenField ID="role_json" runat="server" />
<asp:HiddenField ID="house_json" runat="server" />
<script type="text/javascript">
function $id(id) { return document.getElementById(id); }
function ajax(url, done) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () { if (x.readyState == 4) done(x.responseText); };
    x.open("GET", url, true);
    x.send(null);
}
function esc(s) { return String(s).replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;"); }
function LoadEstimate() {
    var q = "hid=" + $id("<%= housedpl.ClientID %>").value + "&dest=" + $id("<%= destdpl.ClientID %>").value
        + "&w=" + encodeURIComponent($id("est_w").value) + "&l=" + encodeURIComponent($id("est_l").value)
        + "&wi=" + encodeURIComponent($id("est_wi").value) + "&h=" + encodeURIComponent($id("est_h").value);
    ajax("/tools/load_estimate.aspx?" + q, function (t) { $id("est_result").innerHTML = t; });
}
function LoadLines() {
    var q = "hid=" + $id("<%= housedpl2.ClientID %>").value + "&dest=" + $id("<%= areadpl.ClientID %>").value;
    ajax("/tools/load_shippinglist.aspx?" + q, function (t) {
        var html = "暂不支持该线路！";
        if (t != "") {
            var list = JSON.parse(t);
            html = "<table><tr><th>线路</th><th>首重</th><th>首重费用</th><th>续重</th><th>续重费用</th><th>折扣</th></tr>";
            for (var i = 0; i < list.length; i++) {
                var s = list[i];
                html += "<tr><td>" + esc(s.ShippingName) + "</td><td>" + s.Weight + esc(s.WeightUnit) + "</td><td>" + esc(s.CurrencyCode) + s.Price
                    + "</td><td>" + s.AddWeight + esc(s.WeightUnit) + "</td><td>" + esc(s.CurrencyCode) + s.AddPrice + "</td><td>" + s.Discount + "</td></tr>";
            }
            html += "</table>";
        }
        $id("line_result").innerHTML = html;
    });
}
function ShowHouse() {
    var houses = JSON.parse($id("<%= house_json.ClientID %>").value || "[]");
    var inputs = $id("<%= housedcl.ClientID %>").getElementsByTagName("input");
    var id = "";
    for (var i = 0; i < inputs.length; i++) { if (inputs[i].checked) id = inputs[i].value; }
    for (var j = 0; j < houses.length; j++) {
        var h = houses[j];
        if (String(h.HouseId) == id) {
            $id("house_result").innerHTML = esc(h.Title) + "<br />" + esc(h.Address) + "<br />" + esc(h.City) + ", " + esc(h.Province) + " " + esc(h.ZipCode) + "<br />" + esc(h.Tel);
        }
    }
}
ShowHouse();
</script>
</asp:Content>
