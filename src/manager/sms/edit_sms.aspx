<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_sms" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑短信帐号</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>名称: <sym:TextBox ID="smsnametb" runat="server" CanBeNull="必填" ErrorMessage="请填写名称" /></div>
<div>帐号: <sym:TextBox ID="corpidtb" runat="server" /></div>
<div>密码: <sym:TextBox ID="corpwdtb" runat="server" /></div>
<div>服务号: <sym:TextBox ID="corpservicetb" runat="server" /></div>
<div>过滤词（用 | 分隔）: <sym:TextBox ID="filtertb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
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
