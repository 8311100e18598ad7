<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.ask.admin_ask" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>问题与投诉</title>
<script type="text/javascript">
function CollectIds() {
    var ids = [], c = document.getElementsByName("askid");
    for (var i = 0; i < c.length; i++) if (c[i].checked) ids.push(c[i].value);
    document.getElementById("idstb").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除所选问题吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="admin_ask.aspx?mid=0">问题</a> | <a href="admin_ask.aspx?mid=1">投诉</a></div>
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" />
运单号: <sym:TextBox ID="shippingNotb" runat="server" />
包裹号: <sym:TextBox ID="orderGoodsNotb" runat="server" />
会员: <sym:TextBox ID="usernametb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="askid" value="<%# Eval("AskId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AskId" HeaderText="ID" />
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="ask_detail.aspx?id=<%# Eval("AskId") %>"><%# Server.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="订单/包裹"><ItemTemplate><%# GetOrderNoLink(Eval("OrderId"), Eval("OrderNo")) %><%# GetOrderGoodsLink(Eval("OrderGoodsNo")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="ShippingNo" HeaderText="运单号" />
<asp:BoundField DataField="AddUserName" HeaderText="会员" />
<asp:BoundField DataField="AddTime" HeaderText="提问时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="Replies" HeaderText="回复数" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("ReplyStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="ask_detail.aspx?id=<%# Eval("AskId") %>">回复</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("AskId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有问题</EmptyDataTemplate>
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return CollectIds();" />
</form>
</body>
</html>
