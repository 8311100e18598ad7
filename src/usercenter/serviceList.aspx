<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.serviceList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>服务项目及价格</title></head>
<body>
<form id="form1" runat="server">
<h2>服务项目及价格</h2>
<asp:GridView ID="serviceView" runat="server" AutoGenerateColumns="false" DataSourceID="serviceDS" EmptyDataText="暂无服务项目">
<Columns>
<asp:BoundField HeaderText="仓库" DataField="HouseName" />
<asp:BoundField HeaderText="服务项目" DataField="ServiceName" />
<asp:BoundField HeaderText="说明" DataField="Description" />
<asp:BoundField HeaderText="价格" DataField="Price" DataFormatString="{0:N2}" />
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="serviceDS" runat="server" TypeName="Symevik.Core.WarehouseCenter" SelectMethod="GetServicesSettingList">
<SelectParameters>
<asp:Parameter Name="top" Type="Int32" DefaultValue="0" />
<asp:Parameter Name="where" Type="String" DefaultValue="[StatusId] = 1" />
<asp:Parameter Name="order" Type="String" DefaultValue="ORDER BY [WarehouseId] ASC,[ServiceId] ASC" />
</SelectParameters>
</asp:ObjectDataSource>
<div><a href="addService.aspx">提交附加服务申请</a></div>
</form>
</body>
</html>
