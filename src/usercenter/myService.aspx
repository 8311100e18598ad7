<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myService" MasterPageFile="~/usercenter/User.master" Title="我的附加服务" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>我的附加服务</h2>
<div class="tab"><%= tab %></div>
<div><a href="addService.aspx">提交附加服务申请</a> | <a href="serviceList.aspx">服务项目及价格</a></div>
<sym:ListGrid ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无附加服务记录" OnRowDataBound="cgv_RowDataBound" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:TemplateField HeaderText="服务单号"><ItemTemplate><a href="service_detail.aspx?id=<%# Eval("RecordId") %>"><%# Eval("RecordNo") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="服务项目" DataField="ServiceName" />
<asp:BoundField HeaderText="快递单号" DataField="ShippingOrder" />
<asp:BoundField HeaderText="仓库" DataField="HouseName" />
<asp:BoundField HeaderText="费用" DataField="ServicePrice" DataFormatString="{0:N2}" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# (int)Eval("StatusId") == 1 ? "已处理" : "未处理" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><a href="service_detail.aspx?id=<%# Eval("RecordId") %>">查看</a>
<asp:LinkButton ID="delbtn" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("RecordId") %>' OnClientClick="return confirm('确定删除该服务申请吗？');">删除</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</sym:ListGrid>
<sym:Pager ID="Pager1" runat="server" />
</asp:Content>
