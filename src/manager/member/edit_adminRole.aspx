<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_adminRole" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>rankidtb: <sym:TextBox ID="rankidtb" runat="server" /></div>
<asp:Literal ID="existIds" runat="server" />
<div>rolenametb: <sym:TextBox ID="rolenametb" runat="server" /></div>
<div>admin_allPowertb: <asp:CheckBox ID="admin_allPowertb" runat="server" /></div>
<asp:Label ID="admin_allPowerlb" runat="server" />
<div>admin_categorycb: <asp:CheckBox ID="admin_categorycb" runat="server" /></div>
<div>adminCategorycb: <asp:CheckBoxList ID="adminCategorycb" runat="server" /></div>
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
