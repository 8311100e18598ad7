<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.askList" MasterPageFile="~/usercenter/User.master" Title="有问必答" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h2>有问必答</h2>
<asp:GridView ID="dataView" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无记录">
<Columns>
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href="ask_detail.aspx?id=<%# Eval("AskId") %>"><%# Server.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="相关单号"><ItemTemplate><%# GetOrderNoLink(Eval("OrderId"), Eval("OrderNo")) %><%# GetOrderGoodsLink(Eval("OrderGoodsNo")) %></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="运单号" DataField="ShippingNo" />
<asp:BoundField HeaderText="回复" DataField="Replies" />
<asp:BoundField HeaderText="时间" DataField="AddTime" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# GetStatus(Eval("ReplyStatus"), Eval("StatusId")) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<h3>我要提问</h3>
<div>标题: <sym:TextBox ID="titletb" runat="server" CanBeNull="必填" /></div>
<div>发货单号: <sym:TextBox ID="ordergoodsnotb" runat="server" /></div>
<div>订单号: <sym:TextBox ID="ordernotb" runat="server" /></div>
<div>运单号: <sym:TextBox ID="shippingnotb" runat="server" /></div>
<div>内容: <sym:TextBox ID="messagetb" runat="server" TextMode="MultiLine" CanBeNull="必填" /></div>
<asp:Button ID="addbtn" runat="server" Text="提交" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
