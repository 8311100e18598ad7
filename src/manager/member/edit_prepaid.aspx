<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_prepaid" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑充值卡</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>卡名称:</td><td><sym:TextBox ID="cardnametb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>封面图片:</td><td><asp:FileUpload ID="coverImgUp" runat="server" /> <asp:Image ID="coverImg" runat="server" Visible="false" /></td></tr>
<tr><td>售价:</td><td><sym:TextBox ID="pricetb" runat="server" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>面值:</td><td><sym:TextBox ID="parvaluetb" runat="server" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr><td>说明:</td><td><sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="4" /></td></tr>
<tr id="abc" runat="server"><td>附加服务:</td><td><asp:CheckBoxList ID="othercb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="storage">免仓储费</asp:ListItem>
<asp:ListItem Value="package">免包装费</asp:ListItem>
<asp:ListItem Value="service">免服务费</asp:ListItem>
</asp:CheckBoxList></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" /></td></tr>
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
