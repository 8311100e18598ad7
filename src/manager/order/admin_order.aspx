<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_order" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单管理</title>
<script type="text/javascript">
// Collects the ticked orders into the hidden field the buttons read.
function getCheckedIds(ask) {
    var ids = [], boxes = document.getElementsByName("oid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return !ask || (ids.length > 0 && confirm(ask));
}
function setOrderPay(id) {
    if (!confirm("确定为该订单代付款吗？")) return;
    var x = new XMLHttpRequest(); x.open("GET", "setPaymentStatus.ashx?orderid=" + id, false); x.send(null);
    if (x.responseText == "1") location.reload(); else alert("操作失败");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>
订单号: <sym:TextBox ID="ordernotb" runat="server" />
快递单号: <sym:TextBox ID="shippingOrdertb" runat="server" />
支付: <sym:DropDownList ID="paystatusdpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">未付款</asp:ListItem>
<asp:ListItem Value="1">已付款</asp:ListItem>
<asp:ListItem Value="99">未处理</asp:ListItem>
</sym:DropDownList>
货运: <sym:DropDownList ID="shippingeddpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">未发货</asp:ListItem>
<asp:ListItem Value="2">配货中</asp:ListItem>
<asp:ListItem Value="3">部分发货</asp:ListItem>
<asp:ListItem Value="1">已发货</asp:ListItem>
</sym:DropDownList>
状态: <sym:DropDownList ID="statusdpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">处理中</asp:ListItem>
<asp:ListItem Value="1">已关闭</asp:ListItem>
<asp:ListItem Value="2">已完成</asp:ListItem>
</sym:DropDownList>
打印: <sym:DropDownList ID="printStatusdpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">未打印</asp:ListItem>
<asp:ListItem Value="1">已打印</asp:ListItem>
</sym:DropDownList>
配送线路: <sym:DropDownList ID="shippingdpl" runat="server" />
<br />
会员: <sym:TextBox ID="usernametb" runat="server" />
入库码: <sym:TextBox ID="storageNotb" runat="server" />
下单时间: <sym:TextBox ID="starttb" runat="server" /> - <sym:TextBox ID="endtb" runat="server" />
收件人: <sym:TextBox ID="shipTotb" runat="server" />
运单号: <sym:TextBox ID="deliveryNotb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
</div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="oid" value="<%# Eval("OrderId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="UserName" HeaderText="会员" />
<asp:BoundField DataField="OrderTime" HeaderText="下单时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="ShippingName" HeaderText="配送线路" />
<asp:BoundField DataField="Weight" HeaderText="重量" />
<asp:TemplateField HeaderText="总费用"><ItemTemplate><%# Eval("TotalPrice", "{0:N2}") %><%# Eval("CurrencyName") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="保险"><ItemTemplate><%# GetInsurance(Eval("NeedInsurance"), Eval("Insurance"), Eval("CurrencyName")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态" />
<asp:TemplateField HeaderText="操作" />
</Columns>
</asp:GridView>
<div>当前结果总重量：<%# weight %></div>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<div>
发货通知: <asp:CheckBoxList ID="othercb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="sms">短信通知</asp:ListItem>
<asp:ListItem Value="mail">邮件通知</asp:ListItem>
</asp:CheckBoxList>
<sym:Button ID="sendbtn" runat="server" Text="出库" OnClick="sendbtn_Click" OnClientClick="return getCheckedIds('确定将选中的订单设为已发货吗？');" />
<sym:Button ID="exportbtn" runat="server" Text="导出收货地址" OnClick="exportbtn_Click" OnClientClick="return getCheckedIds();" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds('确定删除选中的订单吗？');" />
</div>
</form>
</body>
</html>
