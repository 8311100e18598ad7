<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shopsite.edit_shopsite" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑购物站点</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>分类: <asp:DropDownList ID="classdpl" runat="server" /> <a href="../global/edit_class.aspx?module=shopsite">添加分类</a></div>
<div>站点名称: <sym:TextBox ID="sitenametb" runat="server" CanBeNull="必填" /></div>
<div>站点地址: <sym:TextBox ID="siteurltb" runat="server" CanBeNull="必填" Columns="50" /></div>
<div>Logo: <asp:Image ID="logoImg" runat="server" Visible="false" /> <asp:FileUpload ID="logoUp" runat="server" /></div>
<div>描述: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></div>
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
