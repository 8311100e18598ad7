<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.edit_track" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑物流跟踪</title>
<script type="text/javascript">
function OpenOrderList() { window.open("../inc/admin_selOrder.aspx", "selorder", "width=640,height=480"); }
function OpenDeliveryList() { window.open("../inc/admin_selDelivery.aspx", "seldelivery", "width=640,height=480"); }
// Called by the pickers with the chosen order number / delivery.
function setOrder(no) { document.getElementById("orderNotb").value = no; }
function setDelivery(id, no, orderNo) {
    document.getElementById("deliveryIdtb").value = id;
    document.getElementById("deliveryNotb").value = no;
    if (document.getElementById("orderNotb").value == "") document.getElementById("orderNotb").value = orderNo;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>订单号: <sym:TextBox ID="orderNotb" runat="server" ReadOnly="true" />
<asp:HiddenField ID="orderIdtb" runat="server" />
<asp:Literal ID="chooseOrder" runat="server" /></div>
<div>运单号: <sym:TextBox ID="deliveryNotb" runat="server" ReadOnly="true" />
<asp:HiddenField ID="deliveryIdtb" runat="server" />
<asp:Literal ID="chooseDelivery" runat="server" /></div>
<div>动作: <asp:DropDownList ID="actionCodedpl" runat="server">
<asp:ListItem Value="STORAGE">入库</asp:ListItem>
<asp:ListItem Value="SHIPPING">出库</asp:ListItem>
<asp:ListItem Value="TRANSIT">运输中</asp:ListItem>
<asp:ListItem Value="ARRIVED">到达目的地</asp:ListItem>
<asp:ListItem Value="SIGNED">已签收</asp:ListItem>
</asp:DropDownList></div>
<div>跟踪信息: <sym:TextBox ID="messagetb" runat="server" CanBeNull="必填" MaxLength="500" Columns="60" />
常用语: <asp:DropDownList ID="choosedpl" runat="server" onchange="if (this.value != '') document.getElementById('messagetb').value = this.value;" /></div>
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
