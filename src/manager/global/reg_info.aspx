<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.reg_info" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>授权信息</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>站点域名: <asp:Label ID="domainL" runat="server" /></div>
<div>授权给: <sym:TextBox ID="registeFortb" runat="server" /></div>
<div>注册码: <sym:TextBox ID="registekeytb" runat="server" ReadOnly="true" /></div>
<sym:Button ID="createbtn" runat="server" Text="生成注册码" OnClick="createbtn_Click" />
<div>序列号: <sym:TextBox ID="sntb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="验证序列号" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
