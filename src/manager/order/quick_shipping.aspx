<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.quick_shipping" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>快速出库</title></head>
<body>
<form id="form1" runat="server" defaultbutton="addbtn">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" CanBeNull="必填" ErrorMessage="请扫描或填写订单号" /></div>
<sym:Button ID="addbtn" runat="server" Text="出库" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
