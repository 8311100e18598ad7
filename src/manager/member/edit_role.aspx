<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_role" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>rolenametb: <sym:TextBox ID="rolenametb" runat="server" /></div>
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>colortb: <sym:TextBox ID="colortb" runat="server" /></div>
<div>roleavatartb: <sym:TextBox ID="roleavatartb" runat="server" /></div>
<div>lowcredittb: <sym:TextBox ID="lowcredittb" runat="server" /></div>
<div>lowgoldentb: <sym:TextBox ID="lowgoldentb" runat="server" /></div>
<div>msgcb: <asp:CheckBoxList ID="msgcb" runat="server" /></div>
<table><tr id="tmp1" runat="server"><td></td></tr></table>
<div>checkremarktb: <asp:RadioButtonList ID="checkremarktb" runat="server" /></div>
<table><tr id="tmp2" runat="server"><td></td></tr></table>
<div>maxlengthtb: <sym:TextBox ID="maxlengthtb" runat="server" /></div>
<table><tr id="tmp3" runat="server"><td></td></tr></table>
<div>allowextb: <sym:TextBox ID="allowextb" runat="server" /></div>
<table><tr id="tmp4" runat="server"><td></td></tr></table>
<div>maxsizetb: <sym:TextBox ID="maxsizetb" runat="server" /></div>
<table><tr id="tmp5" runat="server"><td></td></tr></table>
<div>maxSpacetb: <sym:TextBox ID="maxSpacetb" runat="server" /></div>
<div>discounttb: <sym:TextBox ID="discounttb" runat="server" /></div>
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<table><tr id="tmp6" runat="server"><td></td></tr></table>
<div>rebatetb: <sym:TextBox ID="rebatetb" runat="server" /></div>
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<table><tr id="tmp7" runat="server"><td></td></tr></table>
<div>Billingtb: <asp:RadioButtonList ID="Billingtb" runat="server" /></div>
<div>Subtracttb: <sym:TextBox ID="Subtracttb" runat="server" /></div>
<table><tr id="tmp8" runat="server"><td></td></tr></table>
<div>checktypetb: <asp:RadioButtonList ID="checktypetb" runat="server" /></div>
<table><tr id="tmp9" runat="server"><td></td></tr></table>
<div>allowregtb: <asp:RadioButtonList ID="allowregtb" runat="server" /></div>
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
