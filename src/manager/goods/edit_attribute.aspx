<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_attribute" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>typeiddpl: <sym:DropDownList ID="typeiddpl" runat="server" OnSelectedIndexChanged="typeiddpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>groupiddpl: <sym:DropDownList ID="groupiddpl" runat="server" /></div>
<div>attrNametb: <sym:TextBox ID="attrNametb" runat="server" /></div>
<div>InputTypecb: <asp:RadioButtonList ID="InputTypecb" runat="server" OnSelectedIndexChanged="InputTypecb_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>formatTypedpl: <asp:DropDownList ID="formatTypedpl" runat="server" /></div>
<table><tr id="valueTR" runat="server"><td></td></tr></table>
<div>AttrValuetb: <sym:TextBox ID="AttrValuetb" runat="server" /></div>
<div>SearchIscb: <asp:RadioButtonList ID="SearchIscb" runat="server" /></div>
<div>IsLinkedcb: <asp:RadioButtonList ID="IsLinkedcb" runat="server" /></div>
<div>AttrTypecb: <asp:RadioButtonList ID="AttrTypecb" runat="server" /></div>
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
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
