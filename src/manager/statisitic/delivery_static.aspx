<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.statisitic.delivery_static" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>运单统计</title></head>
<body>
<form id="form1" runat="server">
<div>更新日期: <sym:TextBox ID="starttb" runat="server" /> 至 <sym:TextBox ID="endtb" runat="server" />
<sym:Button ID="searchbtn" runat="server" Text="查询" OnClick="searchbtn_Click" />
<sym:Button ID="allbtn" runat="server" Text="全部" OnClick="allbtn_Click" />
<asp:LinkButton ID="createExcelbtn" runat="server" Text="导出Excel" OnClick="createExcelbtn_Click" /></div>
<asp:GridView ID="cgv" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="OrderNo" HeaderText="订单号" />
<asp:BoundField DataField="DeliveryNo" HeaderText="运单号" />
<asp:BoundField DataField="Note" HeaderText="货物说明" />
<asp:BoundField DataField="UserName" HeaderText="客户名" />
<asp:BoundField DataField="ShipTo" HeaderText="收货人" />
<asp:BoundField DataField="Address" HeaderText="收货地址" />
<asp:BoundField DataField="Tel" HeaderText="联系电话" />
<asp:BoundField DataField="Mobile" HeaderText="手机" />
<asp:BoundField DataField="InsureFee" HeaderText="保险费" />
<asp:BoundField DataField="UpTime" HeaderText="最后更新" />
</Columns>
<EmptyDataTemplate>没有运单</EmptyDataTemplate>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" PageSize="20" />
</form>
</body>
</html>
