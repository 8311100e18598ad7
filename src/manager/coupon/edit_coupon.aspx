<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.edit_coupon" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>couponnametb: <sym:TextBox ID="couponnametb" runat="server" /></div>
<div>messagetb: <sym:TextBox ID="messagetb" runat="server" /></div>
<div>couponvaluetb: <sym:TextBox ID="couponvaluetb" runat="server" /></div>
<div>rebatepointstb: <sym:TextBox ID="rebatepointstb" runat="server" /></div>
<div>daystb: <sym:TextBox ID="daystb" runat="server" /></div>
<div>minamounttb: <sym:TextBox ID="minamounttb" runat="server" /></div>
<table><tr id="abc" runat="server"><td></td></tr></table>
<div>maxamounttb: <sym:TextBox ID="maxamounttb" runat="server" /></div>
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
