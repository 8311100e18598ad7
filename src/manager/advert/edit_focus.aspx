<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.edit_focus" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑焦点图</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>栏目:</td><td><sym:DropDownList ID="categorydpl" runat="server" /></td></tr>
<tr><td>地区:</td><td><sym:DropDownList ID="citydpl" runat="server" /></td></tr>
<tr id="txtTR" runat="server"><td>标题:</td><td><sym:TextBox ID="titletb" runat="server" CanBeNull="必填" /><asp:HiddenField ID="thumbtb" runat="server" /></td></tr>
<tr id="logoTR" runat="server"><td>图片(jpg):</td><td><asp:FileUpload ID="FileUpload1" runat="server" />
<asp:RequiredFieldValidator ID="NeedImg" runat="server" ControlToValidate="FileUpload1" ErrorMessage="请选择图片" Display="Dynamic" />
<asp:HiddenField ID="OldImg" runat="server" /><asp:Literal ID="HitInfo" runat="server" /></td></tr>
<tr><td>链接:</td><td><sym:TextBox ID="linkurltb" runat="server" Columns="50" /></td></tr>
<tr><td>描述:</td><td><sym:TextBox ID="desctb" runat="server" Columns="50" /></td></tr>
<tr><td>排序:</td><td><sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></td></tr>
</table>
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
