<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.statisitic.sale_general" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>销售概况</title></head>
<body>
<form id="form1" runat="server">
<div>下单时间: <sym:TextBox ID="starttb" runat="server" /> 至 <sym:TextBox ID="endtb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
<asp:LinkButton ID="createExcelbtn" runat="server" Text="导出Excel" OnClick="createExcelbtn_Click" /></div>
<div>总重量: <%# weight %></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="OrderTime" HeaderText="下单时间" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundField DataField="UserName" HeaderText="客户名" />
<asp:BoundField DataField="ShipTo" HeaderText="收货人" />
<asp:TemplateField HeaderText="服务类型"><ItemTemplate><%# GetServeiceType(Eval("ServiceType")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Weight" HeaderText="重量" />
<asp:TemplateField HeaderText="保价金额"><ItemTemplate><%# GetInsurance(Eval("NeedInsurance"), Eval("Insurance")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TotalPrice" HeaderText="扣费金额" />
</Columns>
<EmptyDataTemplate>没有订单</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
</form>
</body>
</html>
