<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.AdvancePayment" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>充值与提现</title></head>
<body>
<form id="form1" runat="server">
<div>会员: <sym:TextBox ID="usernametb" runat="server" />
从 <sym:TextBox ID="starttb" runat="server" /> 到 <sym:TextBox ID="endtb" runat="server" />
类型: <sym:DropDownList ID="processTypedpl" runat="server">
<asp:ListItem Value="-1">全部</asp:ListItem>
<asp:ListItem Value="0">充值</asp:ListItem>
<asp:ListItem Value="1">提现</asp:ListItem>
</sym:DropDownList>
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部记录" OnClick="allbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField DataField="Id" HeaderText="ID" />
<asp:TemplateField HeaderText="会员"><ItemTemplate><%# Symevik.Core.UserCenter.GetUserName(Convert.ToInt32(Eval("UserId"))) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# Convert.ToInt32(Eval("ProcessType")) == 0 ? "充值" : "提现" %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Amount" HeaderText="金额" DataFormatString="{0:N2}" />
<asp:BoundField DataField="Payment" HeaderText="支付方式" />
<asp:BoundField DataField="AddTime" HeaderText="时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Ispayed(Eval("IsPaid")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="AdminNote" HeaderText="管理员备注" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<a href="AdvancePaymentAdd.aspx?id=<%# Eval("Id") %>">处理</a>
<asp:LinkButton ID="DelLink" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("Id") %>' OnClientClick='<%# GetClientClickString(Eval("IsPaid")) %>' Visible='<%# Convert.ToInt32(Eval("IsPaid")) != 1 %>'>删除</asp:LinkButton>
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<a href="AdvancePaymentAdd.aspx">添加充值/提现</a>
</form>
</body>
</html>
