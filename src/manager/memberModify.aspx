<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.memberModify" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>passwordtb: <sym:TextBox ID="passwordtb" runat="server" TextMode="Password" /></div>
<div>newpwdtb: <sym:TextBox ID="newpwdtb" runat="server" TextMode="Password" /></div>
<div>confirmtb: <sym:TextBox ID="confirmtb" runat="server" /></div>
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
