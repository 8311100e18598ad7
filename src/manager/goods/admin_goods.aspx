<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.admin_goods" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>商品管理</title>
<script type="text/javascript">
function SetStatus(gid, s) {
    var x = new XMLHttpRequest();
    x.open("GET", "../inc/setGoodsStatus.aspx?gid=" + gid + "&s=" + s, true);
    x.onload = function () { document.getElementById("lk" + gid).innerHTML = x.responseText; };
    x.send();
    return false;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_goods.aspx">添加商品</a></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="GoodsId" HeaderText="ID" />
<asp:BoundField DataField="GoodsName" HeaderText="商品名称" />
<asp:BoundField DataField="SKU" HeaderText="货号" />
<asp:BoundField DataField="ShopPrice" HeaderText="售价" DataFormatString="{0:0.00}" />
<asp:BoundField DataField="Stock" HeaderText="库存" />
<asp:TemplateField HeaderText="审核"><ItemTemplate><%# GetStatusLink(Eval("GoodsId"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_goods.aspx?id=<%# Eval("GoodsId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("GoodsId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有商品</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="checkbtn" runat="server" Text="审核所选" OnClick="checkbtn_Click" />
<sym:Button ID="storebtn" runat="server" Text="取消审核" OnClick="storebtn_Click" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return confirm('确定删除所选商品吗？');" />
</form>
</body>
</html>
