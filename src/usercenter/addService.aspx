<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addService" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h2>提交附加服务申请</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>所在仓库：</th><td><asp:DropDownList ID="warehousedpl" runat="server" onchange="LoadParcels(this.value)" />
<asp:CustomValidator ID="storageVL" runat="server" ErrorMessage="请选择运单" Display="Dynamic" /></td></tr>
<tr><th>在库运单：</th><td><div id="parcels"></div><asp:HiddenField ID="goodsIdstb" runat="server" /></td></tr>
<tr><th>联系电话：</th><td><sym:TextBox ID="teltb" runat="server" /></td></tr>
<tr><th>服务项目：</th><td><asp:RadioButtonList ID="serviceListcb" runat="server" DataSourceID="serviceDS" DataTextField="ServiceName" DataValueField="ServiceId" RepeatLayout="Flow" />
<div id="prices"></div></td></tr>
<tr><th>服务说明：</th><td><sym:TextBox ID="AttributeL" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:ObjectDataSource ID="serviceDS" runat="server" TypeName="Symevik.Core.WarehouseCenter" SelectMethod="GetService">
<SelectParameters>
<asp:Parameter Name="pageIndex" Type="Int32" DefaultValue="0" />
<asp:Parameter Name="pageSize" Type="Int32" DefaultValue="100" />
<asp:Parameter Name="where" Type="String" DefaultValue="[Module] = 'value-added'" />
<asp:Parameter Name="order" Type="String" DefaultValue="ORDER BY [ServiceId] ASC" />
</SelectParameters>
</asp:ObjectDataSource>
<asp:Button ID="addbtn" runat="server" Text="提交" OnClick="addbtn_Click" />
<script type="text/javascript">
function Load(url, done) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(x.responseText); };
    x.open("GET", url, true);
    x.send();
}
function LoadParcels(hid) {
    document.getElementById("<%= goodsIdstb.ClientID %>").value = "";
    document.getElementById("parcels").innerHTML = "";
    document.getElementById("prices").innerHTML = "";
    if (hid <= 0) return;
    Load("/tools/load_orderGoods.aspx?e=" + hid, function (t) { document.getElementById("parcels").innerHTML = t; });
    Load("/tools/load_service.aspx?hid=" + hid, function (t) {
        if (t == "") return;
        var list = JSON.parse(t), s = "";
        for (var i = 0; i < list.length; i++) s += list[i].ServiceName + "：" + list[i].Price + "<br />";
        document.getElementById("prices").innerHTML = s;
    });
}
function CheckGoods() {
    var ids = [], boxes = document.getElementById("parcels").getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= goodsIdstb.ClientID %>").value = ids.join(",");
}
</script>
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
