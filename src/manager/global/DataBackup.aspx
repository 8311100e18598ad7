<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.DataBackup" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>数据备份</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>备份文件名: <sym:TextBox ID="backuppath" runat="server" Columns="40" /></div>
<sym:Button ID="backbtn" runat="server" Text="开始备份" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<sym:Button ID="bkbtn" runat="server" Text="返回" OnClick="bkbtn_Click" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
