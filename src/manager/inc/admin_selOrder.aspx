<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.inc.admin_selOrder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>选择订单</title>
<script type="text/javascript">
// Hands the chosen order number back to the page that opened this window.
function selOrder(no) {
    if (window.opener && window.opener.setOrder) { window.opener.setOrder(no); }
    else if (window.parent && window.parent != window && window.parent.setOrder) { window.parent.setOrder(no); }
    window.close();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div>订单号: <sym:TextBox ID="keywordtb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" /></div>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="OrderId" HeaderText="ID" />
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="UserName" HeaderText="会员" />
<asp:BoundField DataField="OrderTime" HeaderText="下单时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="ShippingName" HeaderText="配送线路" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="javascript:selOrder('<%# Eval("OrderNo") %>');">选择</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
</form>
</body>
</html>
