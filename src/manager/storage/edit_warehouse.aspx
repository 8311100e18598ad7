<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.edit_warehouse" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>areadpl: <asp:DropDownList ID="areadpl" runat="server" /></div>
<div>housenametb: <sym:TextBox ID="housenametb" runat="server" /></div>
<div>isDefaultcb: <asp:CheckBox ID="isDefaultcb" runat="server" /></div>
<div>hosecodetb: <sym:TextBox ID="hosecodetb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>currencydpl: <asp:DropDownList ID="currencydpl" runat="server" /></div>
<div>weightUnittb: <sym:TextBox ID="weightUnittb" runat="server" /></div>
<div>sizeUnittb: <sym:TextBox ID="sizeUnittb" runat="server" /></div>
<div>volumeUnittb: <sym:TextBox ID="volumeUnittb" runat="server" /></div>
<div>storagetb: <sym:TextBox ID="storagetb" runat="server" /></div>
<div>warehousingfreetb: <sym:TextBox ID="warehousingfreetb" runat="server" /></div>
<div>warehousingtb: <sym:TextBox ID="warehousingtb" runat="server" /></div>
<div>distorydaystb: <sym:TextBox ID="distorydaystb" runat="server" /></div>
<div>rollovertb: <sym:TextBox ID="rollovertb" runat="server" /></div>
<div>operatetb: <sym:TextBox ID="operatetb" runat="server" /></div>
<div>fixedtb: <sym:TextBox ID="fixedtb" runat="server" /></div>
<div>stretchtb: <sym:TextBox ID="stretchtb" runat="server" /></div>
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<div>citytb: <sym:TextBox ID="citytb" runat="server" /></div>
<div>provincetb: <sym:TextBox ID="provincetb" runat="server" /></div>
<div>zipcodetb: <sym:TextBox ID="zipcodetb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>notetb: <sym:TextBox ID="notetb" runat="server" /></div>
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
