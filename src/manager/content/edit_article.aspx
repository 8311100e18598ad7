<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.edit_article" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>catedpl: <asp:DropDownList ID="catedpl" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>attrcb: <asp:CheckBoxList ID="attrcb" runat="server" /></div>
<div>titleimage: <sym:TextBox ID="titleimage" runat="server" /></div>
<div>metakeytb: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>metadesctb: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>extlink: <sym:TextBox ID="extlink" runat="server" /></div>
<div>subtitle: <asp:TextBox ID="subtitle" runat="server" /></div>
<asp:Label ID="curpage" runat="server" />
<asp:Button ID="prevbtn" runat="server" Text="prevbtn" OnClick="prevbtn_Click" />
<div>pagelist: <asp:DropDownList ID="pagelist" runat="server" OnSelectedIndexChanged="pagelist_SelectedIndexChanged" AutoPostBack="true" /></div>
<asp:Button ID="nextbtn" runat="server" Text="nextbtn" OnClick="nextbtn_Click" />
<asp:Button ID="Insertpage" runat="server" Text="Insertpage" OnClick="Insertpage_Click" />
<asp:Button ID="Delpage" runat="server" Text="Delpage" OnClick="Delpage_Click" />
<asp:Button ID="Clearbtn" runat="server" Text="Clearbtn" OnClick="Clearbtn_Click" />
<FCKeditorV2:FCKeditor ID="contenttb" runat="server" />
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>tag: <sym:TextBox ID="tag" runat="server" /></div>
<div>author: <sym:TextBox ID="author" runat="server" /></div>
<div>chooseauthor: <asp:DropDownList ID="chooseauthor" runat="server" /></div>
<div>authoremailtb: <sym:TextBox ID="authoremailtb" runat="server" /></div>
<div>authoremaildpl: <asp:DropDownList ID="authoremaildpl" runat="server" /></div>
<div>sourceweb: <sym:TextBox ID="sourceweb" runat="server" /></div>
<div>sourcedpl: <asp:DropDownList ID="sourcedpl" runat="server" /></div>
<div>sourceurl: <sym:TextBox ID="sourceurl" runat="server" /></div>
<div>sourceurldpl: <asp:DropDownList ID="sourceurldpl" runat="server" /></div>
<div>addtime: <sym:TextBox ID="addtime" runat="server" /></div>
<div>statuscb: <asp:RadioButtonList ID="statuscb" runat="server" /></div>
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
