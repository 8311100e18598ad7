<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.admin_coupon" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>优惠券</title>
<script type="text/javascript">
function CollectIds() {
    var ids = [], c = document.getElementsByName("couponid");
    for (var i = 0; i < c.length; i++) if (c[i].checked) ids.push(c[i].value);
    document.getElementById("HiddenField1").value = ids.join(",");
    return ids.length > 0 && confirm("确定删除所选优惠券吗？");
}
</script>
</head>
<body>
<form id="form1" runat="server">
<div><a href="edit_coupon.aspx">添加优惠券</a> | <a href="admin_usercoupon.aspx">会员优惠券</a> | <a href="edit_usercoupon.aspx">发放优惠券</a></div>
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><input type="checkbox" name="couponid" value="<%# Eval("CouponId") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CouponId" HeaderText="ID" />
<asp:BoundField DataField="CouponName" HeaderText="名称" />
<asp:BoundField DataField="CouponValue" HeaderText="面值" DataFormatString="{0:0.00}" />
<asp:BoundField DataField="RebatePoints" HeaderText="返还积分" />
<asp:BoundField DataField="Days" HeaderText="有效天数" />
<asp:BoundField DataField="MinAmount" HeaderText="最低消费" DataFormatString="{0:0.00}" />
<asp:BoundField DataField="MaxAmount" HeaderText="最高消费" DataFormatString="{0:0.00}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="edit_usercoupon.aspx?id=<%# Eval("CouponId") %>">发放</a>
<a href="admin_usercoupon.aspx?couponid=<%# Eval("CouponId") %>">已发放</a>
<a href="edit_coupon.aspx?id=<%# Eval("CouponId") %>">编辑</a>
<asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("CouponId") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有优惠券</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="12" />
<sym:Button ID="delbtn" runat="server" Text="删除所选" OnClick="delbtn_Click" OnClientClick="return CollectIds();" />
</form>
</body>
</html>
