<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.edit_orderLog" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>添加订单跟踪</title>
<script type="text/javascript">
function setOrder(no) { document.getElementById("<%= orderNotb.ClientID %>").value = no; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>订单号：</th><td><sym:TextBox ID="orderNotb" runat="server" CanBeNull="必填" ErrorMessage="请填写订单号" />
<a href="javascript:void(0)" onclick="window.open('../inc/admin_selOrder.aspx','selorder','width=700,height=480')">选择订单</a></td></tr>
<tr><th>常用信息：</th><td><sym:DropDownList ID="choosedpl" runat="server" onchange="if(this.value!='')document.getElementById('remarktb').value=this.value;">
<asp:ListItem Value="">请选择</asp:ListItem>
<asp:ListItem Value="包裹已到达转运仓库。">包裹已到达转运仓库。</asp:ListItem>
<asp:ListItem Value="包裹已出库，正在运往机场。">包裹已出库，正在运往机场。</asp:ListItem>
<asp:ListItem Value="包裹正在清关。">包裹正在清关。</asp:ListItem>
<asp:ListItem Value="包裹已清关，正在派送。">包裹已清关，正在派送。</asp:ListItem>
</sym:DropDownList></td></tr>
<tr><th>跟踪信息：</th><td><sym:TextBox ID="remarktb" runat="server" ClientIDMode="Static" TextMode="MultiLine" CanBeNull="必填" ErrorMessage="请填写跟踪信息" /></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
