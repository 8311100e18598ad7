<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myOrder" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h2>我的订单</h2>
<div class="tab"><%= tab %></div>
<div>
订单号：<sym:TextBox ID="orderNotb" runat="server" />
下单时间：<sym:TextBox ID="starttimetb" runat="server" /> - <sym:TextBox ID="endtimetb" runat="server" />
状态：<sym:DropDownList ID="statusdpl" runat="server">
<asp:ListItem Value="0">所有记录</asp:ListItem>
<asp:ListItem Value="1">未处理</asp:ListItem>
<asp:ListItem Value="2">未付款</asp:ListItem>
<asp:ListItem Value="3">打包中</asp:ListItem>
<asp:ListItem Value="4">已发出</asp:ListItem>
<asp:ListItem Value="5">已关闭</asp:ListItem>
</sym:DropDownList>
收件人：<sym:TextBox ID="shiptotb" runat="server" />
<asp:Button ID="searchbtn" runat="server" Text="搜索" OnClick="searchbtn_Click" />
<asp:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
</div>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无订单">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><%# CreateCheckBox(Eval("OrderId"), Eval("ShippingStatus"), Eval("PaymentStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="订单号"><ItemTemplate><%# GetOrderLink(Eval("OrderId"), Eval("OrderNo"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="下单时间" DataField="OrderTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField HeaderText="收件人" DataField="ShipTo" />
<asp:BoundField HeaderText="配送线路" DataField="ShippingName" />
<asp:TemplateField HeaderText="重量"><ItemTemplate><%# GetWeight(Eval("Weight"), Eval("ShippingStatus"), Eval("PaymentStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="金额"><ItemTemplate><%# Eval("CurrencyCode") %><%# Eval("TotalPrice", "{0:N2}") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("ShippingStatus"), Eval("PaymentStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# GetOperator(Eval("OrderId"), Eval("ShippingStatus"), Eval("PaymentStatus"), Eval("StatusId"), Eval("ShippingPrice"), Eval("RefundStatus")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<asp:Button ID="delbtn" runat="server" Text="取消所选订单" OnClick="delbtn_Click" OnClientClick="return CollectIds();" />
<script type="text/javascript">
function CollectIds() {
    var ids = [], boxes = document.getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox" && boxes[i].checked && boxes[i].id.indexOf("check") == 0) ids.push(boxes[i].getAttribute("rel"));
    }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定取消所选订单吗？");
}
function SetCancel(id) {
    if (!confirm("确定取消该订单吗？")) return;
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        if (x.responseText == "1") location.reload(); else alert("该订单不能取消。");
    };
    x.open("GET", "/tools/set_orderCancel.aspx?orderid=" + id, true);
    x.send();
}
function setCurrent(url) {
    var links = document.getElementsByTagName("a");
    for (var i = 0; i < links.length; i++) { if (links[i].getAttribute("href") == url) links[i].className = "current"; }
}
</script>
</asp:Content>
