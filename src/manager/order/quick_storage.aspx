<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.quick_storage" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<div>codeNotb: <sym:TextBox ID="codeNotb" runat="server" /></div>
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>weighttb: <sym:TextBox ID="weighttb" runat="server" /></div>
<div>enumIddpl: <asp:RadioButtonList ID="enumIddpl" runat="server" /></div>
<div>locationtb: <sym:TextBox ID="locationtb" runat="server" /></div>
<div>lengthtb: <sym:TextBox ID="lengthtb" runat="server" /></div>
<div>widthtb: <sym:TextBox ID="widthtb" runat="server" /></div>
<div>heighttb: <sym:TextBox ID="heighttb" runat="server" /></div>
<div>isproblemcb: <asp:CheckBox ID="isproblemcb" runat="server" /></div>
<div>Remarktb: <sym:TextBox ID="Remarktb" runat="server" /></div>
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
