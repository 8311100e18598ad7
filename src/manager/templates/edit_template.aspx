<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.edit_template" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>filenametb: <sym:TextBox ID="filenametb" runat="server" /></div>
<asp:CustomValidator ID="fileNameValidator" runat="server" ControlToValidate="filenametb" ErrorMessage="*" Display="Dynamic" />
<div>tag: <asp:ListBox ID="tag" runat="server" /></div>
<div>var: <asp:ListBox ID="var" runat="server" /></div>
<div>templatecnttb: <asp:TextBox ID="templatecnttb" runat="server" /></div>
<asp:RequiredFieldValidator ID="cntRequire" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
