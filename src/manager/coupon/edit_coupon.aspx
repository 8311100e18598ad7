<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.coupon.edit_coupon" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑优惠券</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>名称:</td><td><sym:TextBox ID="couponnametb" runat="server" CanBeNull="必填" ErrorMessage="请填写名称" /></td></tr>
<tr><td>说明:</td><td><sym:TextBox ID="messagetb" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>面值:</td><td><sym:TextBox ID="couponvaluetb" runat="server" CanBeNull="必填" MinimumValue="0" ErrorMessage="请填写不小于0的面值" /></td></tr>
<tr><td>返还积分:</td><td><sym:TextBox ID="rebatepointstb" runat="server" Text="0" MinimumValue="0" /></td></tr>
<tr><td>有效天数:</td><td><sym:TextBox ID="daystb" runat="server" Text="30" MinimumValue="0" /></td></tr>
<tr><td>最低消费金额:</td><td><sym:TextBox ID="minamounttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
<tr id="abc" runat="server"><td>最高消费金额:</td><td><sym:TextBox ID="maxamounttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></td></tr>
</table>
<sym:Button ID="addbtn" runat="server" Text="添加" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
