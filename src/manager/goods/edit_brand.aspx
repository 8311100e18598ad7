<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.goods.edit_brand" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑品牌</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>品牌名称: <sym:TextBox ID="brandNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写品牌名称" /></div>
<div>所属类型: <asp:CheckBoxList ID="typecb" runat="server" RepeatDirection="Horizontal" /></div>
<div>品牌网址: <sym:TextBox ID="brandurltb" runat="server" /></div>
<div>品牌Logo: <sym:TextBox ID="brandlogotb" runat="server" /></div>
<div>品牌介绍: <FCKeditorV2:FCKeditor ID="desctb" runat="server" Height="300" /></div>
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
