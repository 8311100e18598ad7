<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_menu" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:HiddenField ID="parentIdtb" runat="server" />
<div id="parentname" runat="server"></div>
<div>menuNametb: <sym:TextBox ID="menuNametb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>imagetb: <sym:TextBox ID="imagetb" runat="server" /></div>
<div>urltb: <sym:TextBox ID="urltb" runat="server" /></div>
<div>isopentb: <asp:RadioButtonList ID="isopentb" runat="server" /></div>
<div>targetcb: <asp:RadioButtonList ID="targetcb" runat="server" /></div>
<div>csstb: <sym:TextBox ID="csstb" runat="server" /></div>
<div>jstb: <sym:TextBox ID="jstb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
<div>rolescb: <asp:CheckBoxList ID="rolescb" runat="server" /></div>
<div>groupcb: <asp:CheckBoxList ID="groupcb" runat="server" /></div>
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
