<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_GrouporderGoods" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>团购订单</title>
<script type="text/javascript">
// The state links call the order goods handlers; each answers "1" when the change is made.
function call(url) {
    var x = new XMLHttpRequest(); x.open("GET", url, false); x.send(null);
    if (x.responseText == "1") location.reload(); else alert(x.responseText == "-1" ? "该商品正由其他管理员处理" : "操作失败");
}
function setPay(id, s) { call("setpay.ashx?ogid=" + id + "&payid=" + s); }
function setConfirm(id, s) { call("setconfirm.aspx?ogid=" + id + "&confirmid=" + s); }
function setCenceled(id, s) { call("setcenceled.aspx?ogid=" + id + "&c=" + s); }
function setFinish(id) { call("setfinish.aspx?ogid=" + id); }
function setShipping(id, s) { call("setShipping.ashx?ogid=" + id + "&shipid=" + s); }
// The rebate column asks ../inc/rebate.aspx what the member earns on the cost typed in; its 现在返利 button calls
// rebate(), which asks again with rebate=1 to pay it. The answer is "text|amount" (or "text|success").
var rebateUrl = "", rebateBox = "", rebated = {};
function checkRebate(id, num, s) {
    rebateUrl = "../inc/rebate.aspx?id=" + id + "&cost=" + encodeURIComponent(document.getElementById("cost" + id).value)
        + "&num=" + num + "&s=" + (rebated[id] || s);
    rebateBox = id;
    showRebate(rebateUrl);
}
function rebate() { showRebate(rebateUrl + "&rebate=1"); }
function showRebate(url) {
    var x = new XMLHttpRequest(); x.open("GET", url, false); x.send(null);
    var t = x.responseText, i = t.lastIndexOf("|");
    if (t.substring(i + 1) == "success") rebated[rebateBox] = 1;
    document.getElementById("rebate" + rebateBox).innerHTML = i >= 0 ? t.substring(0, i) : t;
}
</script>
</head>
<body>
<h3><asp:Literal ID="statusL" runat="server" /></h3>
<form id="form1" runat="server">
<div>
<a href="admin_GrouporderGoods.aspx">全部商品</a>
<a href="admin_GrouporderGoods.aspx?statusid=0">未付款</a>
<a href="admin_GrouporderGoods.aspx?statusid=1">未处理</a>
<a href="admin_GrouporderGoods.aspx?statusid=2">处理中</a>
<a href="admin_GrouporderGoods.aspx?statusid=3">已订购</a>
<a href="admin_GrouporderGoods.aspx?statusid=4">已到货</a>
<a href="admin_GrouporderGoods.aspx?statusid=5">已入库</a>
</div>
<div>
商品名称: <sym:TextBox ID="goodsnametb" runat="server" />
ID: <sym:TextBox ID="idtb" runat="server" />
订单号: <sym:TextBox ID="ordernotb" runat="server" />
会员: <sym:TextBox ID="usernametb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
</div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound" OnRowCreated="cgv_RowCreated">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="OrderGoodsId" HeaderText="ID" />
<asp:BoundField DataField="GoodsName" HeaderText="商品名称" />
<asp:BoundField DataField="Quantity" HeaderText="数量" />
<asp:BoundField DataField="ItemAdjustedPrice" HeaderText="单价" DataFormatString="{0:N2}" />
<asp:BoundField DataField="AddTime" HeaderText="时间" />
<asp:TemplateField HeaderText="付款"><ItemTemplate><%# GetPayedOperateLink(Eval("IsPayed"), Eval("IsCenceled"), Eval("IsFinished"), Eval("IsConfirmed"), Eval("OrderGoodsId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="处理"><ItemTemplate><%# GetShippingOperateLink(Eval("IsShipped"), Eval("IsCenceled"), Eval("IsFinished"), Eval("IsConfirmed"), Eval("OrderGoodsId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="取消"><ItemTemplate><a href="javascript:void(0)" onclick="setCenceled(<%# Eval("OrderGoodsId") %>, 1)">取消</a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="返利"><ItemTemplate>成本 <input type="text" size="6" id="cost<%# Eval("OrderGoodsId") %>" value="<%# Eval("CostPrice", "{0:0.##}") %>" />
<a href="javascript:void(0)" onclick="checkRebate(<%# Eval("OrderGoodsId") %>, <%# Eval("Quantity") %>, <%# Eval("IsDiscount") %>)">返利</a>
<div id="rebate<%# Eval("OrderGoodsId") %>"></div></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="setbtn" runat="server" Text="批量操作" OnClick="setbtn_Click" />
</form>
</body>
</html>
