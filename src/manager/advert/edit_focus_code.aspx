<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.advert.edit_focus_code" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑焦点图代码</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table><tr id="txtTR" runat="server"><td>名称:</td><td><sym:TextBox ID="codenametb" runat="server" CanBeNull="必填" /></td></tr></table>
<div>说明: <sym:TextBox ID="desctb" runat="server" /></div>
<div>格式: <asp:RadioButtonList ID="formatcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">HTML</asp:ListItem><asp:ListItem Value="1">Flash</asp:ListItem><asp:ListItem Value="2" Selected="True">JavaScript</asp:ListItem></asp:RadioButtonList></div>
<div>调用代码: <asp:TextBox ID="pagecnttb" runat="server" TextMode="MultiLine" Rows="2" Columns="80" /></div>
<div>循环前: <sym:TextBox ID="beforecnttb" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></div>
<div>循环后: <sym:TextBox ID="aftercnttb" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></div>
<div>循环内容（{$title} {$description} {$imageurl} {$thumburl} {$linkurl}）: <sym:TextBox ID="repeatertb" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></div>
<div>分隔符: <sym:TextBox ID="splittertb" runat="server" /></div>
<div>图片数: <sym:TextBox ID="maxnumbertb" runat="server" Text="5" MinimumValue="1" /></div>
<div>状态: <asp:RadioButtonList ID="statusIdcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">禁用</asp:ListItem><asp:ListItem Value="1" Selected="True">启用</asp:ListItem></asp:RadioButtonList></div>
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
