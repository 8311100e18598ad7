<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_goodsCategory" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>catelistdpl: <asp:DropDownList ID="catelistdpl" runat="server" /></div>
<div>categoryNametb: <sym:TextBox ID="categoryNametb" runat="server" /></div>
<div>channellogotb: <sym:TextBox ID="channellogotb" runat="server" /></div>
<div>shortNametb: <sym:TextBox ID="shortNametb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>goodsTypedpl: <sym:DropDownList ID="goodsTypedpl" runat="server" /></div>
<div>staticpathtb: <sym:TextBox ID="staticpathtb" runat="server" /></div>
<div>Linkurltb: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>displayallcb: <asp:CheckBox ID="displayallcb" runat="server" /></div>
<div>displaycb: <asp:CheckBoxList ID="displaycb" runat="server" /></div>
<div>metakeytb: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>metadesctb: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>pagesizetb: <sym:TextBox ID="pagesizetb" runat="server" /></div>
<div>cntnewwincb: <asp:CheckBox ID="cntnewwincb" runat="server" /></div>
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
