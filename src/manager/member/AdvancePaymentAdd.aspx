<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.AdvancePaymentAdd" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>充值/提现</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr id="tb1" runat="server"><td>会员用户名:</td><td><sym:TextBox ID="nametb" runat="server" CanBeNull="必填" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="nametb" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="该会员不存在" Display="Dynamic" /></td></tr>
<tr><td>金额:</td><td><sym:TextBox ID="amounttb" runat="server" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr id="tb3" runat="server"><td>支付方式:</td><td><sym:DropDownList ID="paymentdpl" runat="server" /></td></tr>
<tr id="tb4" runat="server"><td>类型:</td><td><asp:RadioButtonList ID="typecb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">充值</asp:ListItem>
<asp:ListItem Value="1">提现</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>管理员备注:</td><td><sym:TextBox ID="adminNotetb" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
<tr id="tb5" runat="server"><td>会员备注:</td><td><sym:TextBox ID="usernotetb" runat="server" TextMode="MultiLine" Rows="3" /></td></tr>
<tr><td>状态:</td><td><asp:RadioButtonList ID="ispayedrb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">处理中</asp:ListItem>
<asp:ListItem Value="1">已处理</asp:ListItem>
<asp:ListItem Value="2">已取消</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="保存" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
