<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.edit_qqcredit" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑Q币</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>类型: <asp:RadioButtonList ID="typdcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">Q币</asp:ListItem><asp:ListItem Value="1">Q点</asp:ListItem></asp:RadioButtonList></div>
<div>名称: <sym:TextBox ID="titletb" runat="server" CanBeNull="必填" Columns="40" /></div>
<div>价格: <sym:TextBox ID="pricetb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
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
