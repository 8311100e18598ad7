<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.edit_product" %>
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
<asp:HiddenField ID="addusertb" runat="server" />
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>productNotb: <sym:TextBox ID="productNotb" runat="server" /></div>
<div>attrcb: <asp:CheckBoxList ID="attrcb" runat="server" /></div>
<div>ratedpl: <asp:DropDownList ID="ratedpl" runat="server" OnSelectedIndexChanged="ratedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<asp:Panel ID="introDiv" runat="server" />
<div>introtb: <sym:TextBox ID="introtb" runat="server" /></div>
<div>titleimage: <sym:TextBox ID="titleimage" runat="server" /></div>
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>Storagetb: <sym:TextBox ID="Storagetb" runat="server" /></div>
<div>feighttb: <sym:TextBox ID="feighttb" runat="server" /></div>
<div>metakeytb: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>metadesctb: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>extlink: <sym:TextBox ID="extlink" runat="server" /></div>
<div>productnametb: <sym:TextBox ID="productnametb" runat="server" /></div>
<div>itemlinktb: <sym:TextBox ID="itemlinktb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="contenttb" runat="server" />
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>tag: <sym:TextBox ID="tag" runat="server" /></div>
<div>Dealertb: <sym:TextBox ID="Dealertb" runat="server" /></div>
<div>ratelinktb: <sym:TextBox ID="ratelinktb" runat="server" /></div>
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
