<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.quick_track" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<div>deliveryNotb: <sym:TextBox ID="deliveryNotb" runat="server" /></div>
<div>fileUp: <asp:FileUpload ID="fileUp" runat="server" /></div>
<sym:Button ID="importbtn" runat="server" Text="importbtn" OnClick="importbtn_Click" />
<div>actionCodedpl: <asp:DropDownList ID="actionCodedpl" runat="server" /></div>
<div>messagetb: <sym:TextBox ID="messagetb" runat="server" /></div>
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
<sym:Button ID="backbtn2" runat="server" Text="backbtn2" />
<asp:HiddenField ID="numbertb" runat="server" />
<div>shippingTimetb: <sym:TextBox ID="shippingTimetb" runat="server" /></div>
<div>shippingTimetb2: <sym:TextBox ID="shippingTimetb2" runat="server" /></div>
<div>shippingdpl: <sym:DropDownList ID="shippingdpl" runat="server" /></div>
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
</asp:View>
<asp:View ID="View2" runat="server">
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
