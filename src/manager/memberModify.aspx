<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.memberModify" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>原密码: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" CanBeNull="必填" /></div>
<div>新密码: <sym:TextBox ID="newpwdtb" runat="server" TextMode="Password" CanBeNull="必填" /></div>
<div>确认新密码: <sym:TextBox ID="confirmtb" runat="server" TextMode="Password" CanBeNull="必填" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="confirmtb" ControlToCompare="newpwdtb" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<sym:Button ID="addbtn" runat="server" Text="修改" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
