<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.admin_usercoupon" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员优惠券</title></head>
<body>
<form id="form1" runat="server">
<div><a href="edit_usercoupon.aspx">发放优惠券</a> | <a href="admin_coupon.aspx">优惠券</a></div>
<div>所有者: <sym:TextBox ID="owertb" runat="server" />
使用者: <sym:TextBox ID="usertb" runat="server" />
优惠券: <sym:DropDownList ID="coupondpl" runat="server"><asp:ListItem Value="0">全部</asp:ListItem></sym:DropDownList>
SN: <sym:TextBox ID="sntb" runat="server" />
状态: <sym:DropDownList ID="statusdpl" runat="server"><asp:ListItem Value="-1">全部</asp:ListItem><asp:ListItem Value="99">有效</asp:ListItem><asp:ListItem Value="1">已使用</asp:ListItem><asp:ListItem Value="0">过期</asp:ListItem></sym:DropDownList>
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="SN" HeaderText="SN" />
<asp:BoundField DataField="CouponName" HeaderText="优惠券" />
<asp:BoundField DataField="CouponValue" HeaderText="面值" DataFormatString="{0:0.00}" />
<asp:TemplateField HeaderText="所有者"><ItemTemplate><%# GetUserName(Eval("OwnerId")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="使用者"><ItemTemplate><%# GetUserName(Eval("UserId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="CreateTime" HeaderText="发放时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:BoundField DataField="ExpireTime" HeaderText="过期时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="使用时间"><ItemTemplate><%# GetUseTime(Eval("LastUse")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("UseStatusId")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Source" HeaderText="来源" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="delLb" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("SN") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
<EmptyDataTemplate>没有会员优惠券</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
</form>
</body>
</html>
