<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.add_points" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>typecb: <asp:RadioButtonList ID="typecb" runat="server" /></div>
<div>userNametb: <sym:TextBox ID="userNametb" runat="server" /></div>
<div>pointstb: <sym:TextBox ID="pointstb" runat="server" /></div>
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="setbtn" OnClick="setbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
