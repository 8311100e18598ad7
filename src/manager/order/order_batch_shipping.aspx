<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.order_batch_shipping" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>starttb: <sym:TextBox ID="starttb" runat="server" /></div>
<div>endtb: <sym:TextBox ID="endtb" runat="server" /></div>
<div>payStatuscb: <asp:RadioButtonList ID="payStatuscb" runat="server" /></div>
<div>othercb: <asp:CheckBoxList ID="othercb" runat="server" /></div>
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
