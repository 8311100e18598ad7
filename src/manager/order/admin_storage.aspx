<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.admin_storage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>入库管理</title>
<script type="text/javascript">
// Collects the ticked parcels into the hidden field the buttons read.
function getCheckedIds(ask) {
    var ids = [], boxes = document.getElementsByName("ogid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && (!ask || confirm(ask));
}
function printSelected() {
    if (getCheckedIds()) window.open("print_oginfo.aspx?ids=" + document.getElementById("<%= idstb.ClientID %>").value);
    return false;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>
快递单号: <sym:TextBox ID="shippingOrdertb" runat="server" />
会员: <sym:TextBox ID="usernametb" runat="server" />
客户编码: <sym:TextBox ID="codeNotb" runat="server" />
入库码: <sym:TextBox ID="storageNotb" runat="server" />
库位: <sym:TextBox ID="locationtb" runat="server" />
时间: <sym:TextBox ID="starttb" runat="server" /> - <sym:TextBox ID="endtb" runat="server" />
<asp:CheckBox ID="isProblemcb" runat="server" Text="问题件" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
<a href="quick_storage.aspx">快速入库</a> <a href="edit_ordergoods.aspx">添加运单</a>
</div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="ogid" value="<%# Eval("OrderGoodsId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="OrderGoodsId" HeaderText="ID" />
<asp:BoundField DataField="ShippingOrder" HeaderText="快递单号" />
<asp:BoundField DataField="GoodsName" HeaderText="商品名称" />
<asp:BoundField DataField="StorageNo" HeaderText="入库码" />
<asp:BoundField DataField="CodeNo" HeaderText="客户编码" />
<asp:BoundField DataField="Weight" HeaderText="重量" />
<asp:TemplateField HeaderText="库位"><ItemTemplate><%# GetLocation(Eval("Location")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CustodialTime" HeaderText="入库时间" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# GetShippingOperateLink(Eval("IsCenceled"), Eval("CustodialTime"), Eval("OrderGoodsId")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<asp:HiddenField ID="idstb" runat="server" />
<sym:Button ID="rkbtn" runat="server" Text="入默认仓库" OnClick="rkbtn_Click" OnClientClick="return getCheckedIds();" />
<sym:Button ID="delbtn" runat="server" Text="删除选中" OnClick="delbtn_Click" OnClientClick="return getCheckedIds('确定删除选中的运单吗？');" />
<input type="button" value="打印入库单" onclick="return printSelected();" />
</form>
</body>
</html>
