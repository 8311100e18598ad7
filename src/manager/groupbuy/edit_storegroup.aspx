<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.groupbuy.edit_storegroup" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="addgoodsbtn" runat="server" Text="addgoodsbtn" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<div>isLimitedcb: <asp:CheckBox ID="isLimitedcb" runat="server" /></div>
<div>isshippingcb: <asp:CheckBox ID="isshippingcb" runat="server" /></div>
<div>quickcb: <asp:CheckBox ID="quickcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="introtb" runat="server" />
<div>allgroupcb: <asp:RadioButtonList ID="allgroupcb" runat="server" /></div>
<div>elitetb: <sym:TextBox ID="elitetb" runat="server" /></div>
<div>endtimetb: <sym:TextBox ID="endtimetb" runat="server" /></div>
<div>favRatetb: <sym:TextBox ID="favRatetb" runat="server" /></div>
<div>groupcatedpl: <asp:DropDownList ID="groupcatedpl" runat="server" /></div>
<div>groupImagetb: <sym:TextBox ID="groupImagetb" runat="server" /></div>
<div>goodsNametb: <sym:TextBox ID="goodsNametb" runat="server" /></div>
<div>groupnametb: <sym:TextBox ID="groupnametb" runat="server" /></div>
<div>goodsPercenttb: <sym:TextBox ID="goodsPercenttb" runat="server" /></div>
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<FCKeditorV2:FCKeditor ID="messagetb" runat="server" />
<div>rateUrltb: <sym:TextBox ID="rateUrltb" runat="server" /></div>
<div>saleratedpl: <sym:DropDownList ID="saleratedpl" runat="server" /></div>
<div>salertb: <sym:TextBox ID="salertb" runat="server" /></div>
<div>servicePercenttb: <sym:TextBox ID="servicePercenttb" runat="server" /></div>
<div>shipPricetb: <sym:TextBox ID="shipPricetb" runat="server" /></div>
<div>shippingPercenttb: <sym:TextBox ID="shippingPercenttb" runat="server" /></div>
<div>siteNametb: <sym:TextBox ID="siteNametb" runat="server" /></div>
<div>siteUrltb: <sym:TextBox ID="siteUrltb" runat="server" /></div>
<div>statusIdcb: <asp:RadioButtonList ID="statusIdcb" runat="server" OnSelectedIndexChanged="statusIdcb_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>storeLogotb: <sym:TextBox ID="storeLogotb" runat="server" /></div>
<div>storeNametb: <sym:TextBox ID="storeNametb" runat="server" /></div>
<div>storeUrltb: <sym:TextBox ID="storeUrltb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="prooftb" runat="server" />
<div>starttimetb: <sym:TextBox ID="starttimetb" runat="server" /></div>
<table><tr id="starttimeTR" runat="server"><td></td></tr></table>
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>imgtb: <sym:TextBox ID="imgtb" runat="server" /></div>
<asp:HiddenField ID="publishertb" runat="server" />
<div>sortidtb: <sym:TextBox ID="sortidtb" runat="server" /></div>
<div>sourceurltb: <sym:TextBox ID="sourceurltb" runat="server" /></div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
