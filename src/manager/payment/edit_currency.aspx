<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.payment.edit_currency" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑货币</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>名称: <sym:TextBox ID="nametb" runat="server" CanBeNull="必填" ErrorMessage="请填写名称" /> <asp:CheckBox ID="isdefaultcb" runat="server" Text="默认货币" /></div>
<div>代码: <sym:TextBox ID="codetb" runat="server" CanBeNull="必填" ErrorMessage="请填写代码" /></div>
<div>符号: <sym:TextBox ID="symboltb" runat="server" /></div>
<div>汇率: <sym:TextBox ID="exchangeRatetb" runat="server" CanBeNull="必填" ErrorMessage="请填写汇率" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="exchangeRatetb" Type="Double" MinimumValue="0.000001" MaximumValue="1000000" EnableClientScript="false" ErrorMessage="汇率须为大于0的数" Display="Dynamic" /></div>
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
