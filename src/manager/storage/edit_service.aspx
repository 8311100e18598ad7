<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.edit_service" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑服务</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>服务类型: <asp:DropDownList ID="moduledpl" runat="server">
<asp:ListItem Value="order">订单服务</asp:ListItem>
<asp:ListItem Value="value-added">增值服务</asp:ListItem>
</asp:DropDownList></div>
<div>服务名称: <sym:TextBox ID="servicenametb" runat="server" CanBeNull="必填" MaxLength="100" /></div>
<div>服务说明: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></div>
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
