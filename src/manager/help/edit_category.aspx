<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.help.edit_category" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑帮助分类</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>分类名称: <sym:TextBox ID="categoryNametb" runat="server" CanBeNull="必填" /></div>
<div>标题: <sym:TextBox ID="titletb" runat="server" /></div>
<div>描述: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>链接地址: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>图标: <asp:Image ID="channelLogo" runat="server" Visible="false" /> <asp:FileUpload ID="channelLogoUp" runat="server" /></div>
<div>显示: <asp:CheckBoxList ID="displaycb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">侧边</asp:ListItem><asp:ListItem Value="2" Selected="True">底部</asp:ListItem><asp:ListItem Value="3" Selected="True">父分类中</asp:ListItem><asp:ListItem Value="4">新窗口打开</asp:ListItem></asp:CheckBoxList></div>
<div>内容: <FCKeditorV2:FCKeditor ID="messagetb" runat="server" Height="250" /></div>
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
