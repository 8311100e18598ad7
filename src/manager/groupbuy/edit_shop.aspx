<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.groupbuy.edit_shop" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>storeNametb: <sym:TextBox ID="storeNametb" runat="server" /></div>
<div>storeUrltb: <sym:TextBox ID="storeUrltb" runat="server" /></div>
<div>storeLogotb: <sym:TextBox ID="storeLogotb" runat="server" /></div>
<div>salertb: <sym:TextBox ID="salertb" runat="server" /></div>
<div>saleratedpl: <sym:DropDownList ID="saleratedpl" runat="server" /></div>
<div>rateUrltb: <sym:TextBox ID="rateUrltb" runat="server" /></div>
<div>favRatetb: <sym:TextBox ID="favRatetb" runat="server" /></div>
<div>goodsPercenttb: <sym:TextBox ID="goodsPercenttb" runat="server" /></div>
<div>servicePercenttb: <sym:TextBox ID="servicePercenttb" runat="server" /></div>
<div>shippingPercenttb: <sym:TextBox ID="shippingPercenttb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="introtb" runat="server" />
<div>siteNametb: <sym:TextBox ID="siteNametb" runat="server" /></div>
<div>siteUrltb: <sym:TextBox ID="siteUrltb" runat="server" /></div>
<div>sortIdtb: <sym:TextBox ID="sortIdtb" runat="server" /></div>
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
