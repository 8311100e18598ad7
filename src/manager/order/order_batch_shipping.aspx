<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.order_batch_shipping" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>批量发货</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>下单日期：</th><td><sym:TextBox ID="starttb" runat="server" CanBeNull="必填" /> 至 <sym:TextBox ID="endtb" runat="server" CanBeNull="必填" /></td></tr>
<tr><th>订单范围：</th><td><asp:RadioButtonList ID="payStatuscb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">仅已付款订单</asp:ListItem>
<asp:ListItem Value="0">全部未发货订单</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><th>发货通知：</th><td><asp:CheckBoxList ID="othercb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="sms">短信通知</asp:ListItem>
<asp:ListItem Value="mail">邮件通知</asp:ListItem>
</asp:CheckBoxList></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="批量发货" OnClick="addbtn_Click" OnClientClick="return confirm('确定将该时间段内的订单全部设为已发货吗？');" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
