<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.refund" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>申请退款</h2>
<sym:ListGrid ID="cgv" runat="server" AutoGenerateColumns="false" EmptyDataText="暂无退款申请" OnRowCommand="cgv_RowCommand">
<Columns>
<asp:BoundField HeaderText="申请时间" DataField="AddTime" />
<asp:BoundField HeaderText="金额" DataField="Amount" DataFormatString="{0:N2}" />
<asp:BoundField HeaderText="方式" DataField="Payment" />
<asp:BoundField HeaderText="说明" DataField="UserNote" />
<asp:BoundField HeaderText="处理说明" DataField="AdminNote" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Ispayed(Eval("IsPaid")) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="delbtn" runat="server" CommandName="DelItem" CommandArgument='<%# Eval("Id") %>' CausesValidation="false" Visible='<%# Eval("IsPaid").ToString() == "0" %>' OnClientClick="return confirm('确定取消该申请吗？');">取消</asp:LinkButton></ItemTemplate></asp:TemplateField>
</Columns>
</sym:ListGrid>
<sym:Pager ID="Pager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>退款金额：</th><td><sym:TextBox ID="amounttb" runat="server" CanBeNull="必填" />
<asp:RangeValidator ID="RangeVd" runat="server" ControlToValidate="amounttb" Type="Double" MinimumValue="0" MaximumValue="0" ErrorMessage="退款金额超出了可申请的范围" Display="Dynamic" /></td></tr>
<tr><th>说明：</th><td><sym:TextBox ID="usernotetb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><th>验证码：</th><td><sym:TextBox ID="check_codetb" runat="server" /> <img src="/include/VerifyCode.aspx" alt="验证码" />
<asp:CustomValidator ID="CodeValidator" runat="server" OnServerValidate="CodeValidator_ServerValidate" ErrorMessage="验证码不正确" Display="Dynamic" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="提交申请" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
