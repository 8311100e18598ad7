<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myReceipt" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的预报运单</h2>
<div class="tab"><%= tab %></div>
<div>
快递单号：<sym:TextBox ID="shippingNotb" runat="server" />
商品名称：<sym:TextBox ID="goodsNametb" runat="server" />
预报时间：<sym:TextBox ID="starttimetb" runat="server" /> - <sym:TextBox ID="endtimetb" runat="server" />
状态：<sym:DropDownList ID="statusdpl" runat="server">
<asp:ListItem Value="0">所有记录</asp:ListItem>
<asp:ListItem Value="1">未到货</asp:ListItem>
<asp:ListItem Value="2">已入库</asp:ListItem>
<asp:ListItem Value="3">等待发出</asp:ListItem>
<asp:ListItem Value="4">历史预报</asp:ListItem>
<asp:ListItem Value="5">问题件</asp:ListItem>
</sym:DropDownList>
仓库：<sym:DropDownList ID="warehousedpl" runat="server" />
<asp:Button ID="searchbtn" runat="server" Text="搜索" OnClick="searchbtn_Click" />
<asp:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
</div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无预报运单">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="receiptid" value="<%# Eval("OrderGoodsId") %>" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="预报时间"><ItemTemplate><%# GetTime(Eval("PreAddTime")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="快递单号"><ItemTemplate><a href="show_receipt.aspx?id=<%# Eval("OrderGoodsId") %>"><%# Server.HtmlEncode(Eval("ShippingOrder").ToString()) %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="快递公司" DataField="ShippingName" />
<asp:BoundField HeaderText="商品名称" DataField="GoodsName" />
<asp:BoundField HeaderText="入库单号" DataField="StorageNo" />
<asp:BoundField HeaderText="重量" DataField="Weight" />
<asp:TemplateField HeaderText="存储天数"><ItemTemplate><%# GetStorageDays(Eval("CustodialTime"), Eval("IsShipped")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="仓储费"><ItemTemplate><%# ShowCustodialFee(Eval("CustodialFee"), Eval("EnumId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("OrderId"), Eval("IsConfirmed"), Eval("IsShipped"), Eval("IsCenceled"), Eval("IsFinished"), Eval("IsProblem"), Eval("EnumId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="show_receipt.aspx?id=<%# Eval("OrderGoodsId") %>">查看</a><%# (int)Eval("OrderId") <= 0 ? " | <a href=\"addReceipt.aspx?id=" + Eval("OrderGoodsId") + "\">修改</a>" : "" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<div id="delDIV" runat="server">
<asp:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return CollectIds();" />
</div>
<script type="text/javascript">
function CollectIds() {
    var ids = [], boxes = document.getElementsByName("receiptid");
    for (var i = 0; i < boxes.length; i++) { if (boxes[i].checked) ids.push(boxes[i].value); }
    document.getElementById("<%= idstb.ClientID %>").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除所选的未到货运单吗？");
}
</script>
</asp:Content>
