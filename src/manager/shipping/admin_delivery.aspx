<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.admin_delivery" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>运单管理</title>
<script type="text/javascript">
// Copies the ticked rows' ids into idstb ("3,7") before a list button posts.
function collectIds() {
    var ids = [], boxes = document.getElementsByName("did");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("idstb").value = ids.join(",");
    return true;
}
function checkAll(on) {
    var boxes = document.getElementsByName("did");
    for (var i = 0; i < boxes.length; i++) boxes[i].checked = on;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_delivery.aspx">添加运单</a> | <a href="admin_track.aspx">跟踪记录</a> | <a href="quick_track.aspx">导入跟踪</a></div>
<div>配送方式: <asp:DropDownList ID="shippingdpl" runat="server" />
运单号: <sym:TextBox ID="shippingOrdertb" runat="server" />
付款状态: <sym:DropDownList ID="paystatusdpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">未付款</asp:ListItem>
<asp:ListItem Value="1">已付款</asp:ListItem>
</sym:DropDownList>
运单状态: <sym:DropDownList ID="statusdpl" runat="server">
<asp:ListItem Value="-1">不限</asp:ListItem>
<asp:ListItem Value="0">未发出</asp:ListItem>
<asp:ListItem Value="1">已发出</asp:ListItem>
</sym:DropDownList></div>
<div>会员ID: <sym:TextBox ID="useridtb" runat="server" />
添加时间: <sym:TextBox ID="starttb" runat="server" /> 至 <sym:TextBox ID="endtb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField><HeaderTemplate><input type="checkbox" onclick="checkAll(this.checked)" /></HeaderTemplate><ItemTemplate><input type="checkbox" name="did" value="<%# Eval("DeliveryId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="DeliveryId" HeaderText="ID" />
<asp:TemplateField HeaderText="运单号"><ItemTemplate><%# HttpUtility.HtmlEncode(GetDeliveryNo(Eval("DeliveryNo"))) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="订单号"><ItemTemplate><%# HttpUtility.HtmlEncode((string)Eval("OrderNo")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="会员"><ItemTemplate><%# HttpUtility.HtmlEncode((string)Eval("UserName")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="配送方式"><ItemTemplate><%# HttpUtility.HtmlEncode((string)Eval("ShippingName")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="收件人"><ItemTemplate><%# HttpUtility.HtmlEncode((string)Eval("ShipTo")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="合作物流"><ItemTemplate><%# ShowPartnerNo(Eval("PartnerId"), Eval("PartnerNo")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AddTime" HeaderText="添加时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_delivery.aspx?id=<%# Eval("DeliveryId") %>">编辑</a>
<a href="admin_track.aspx?did=<%# Eval("DeliveryId") %>">跟踪</a>
<a href="edit_track.aspx?did=<%# Eval("DeliveryId") %>&amp;orderid=<%# Eval("OrderId") %>">添加跟踪</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("DeliveryId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有运单</EmptyDataTemplate>
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="sendbtn" runat="server" Text="确认发货" OnClick="sendbtn_Click" OnClientClick="return collectIds();" />
<sym:Button ID="exportbtn" runat="server" Text="导出报关单" OnClick="exportbtn_Click" OnClientClick="return collectIds();" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="collectIds(); return confirm('确定删除所选运单吗？');" />
</form>
</body>
</html>
