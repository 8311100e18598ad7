<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.shipping.quick_track" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>批量添加物流跟踪</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div><a href="admin_track.aspx">跟踪记录</a> | <a href="admin_delivery.aspx">运单管理</a></div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<h3>按条件批量添加</h3>
<div>配送方式: <sym:DropDownList ID="shippingdpl" runat="server" /></div>
<div>运单号（多个用空格分开，每个 <%= numbertb.Value %> 位）: <sym:TextBox ID="deliveryNotb" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />
<asp:HiddenField ID="numbertb" runat="server" /></div>
<div>出库日期: <sym:TextBox ID="shippingTimetb" runat="server" /> 至 <sym:TextBox ID="shippingTimetb2" runat="server" /></div>
<div>动作: <asp:DropDownList ID="actionCodedpl" runat="server">
<asp:ListItem Value="STORAGE">入库</asp:ListItem>
<asp:ListItem Value="SHIPPING">出库</asp:ListItem>
<asp:ListItem Value="TRANSIT" Selected="True">运输中</asp:ListItem>
<asp:ListItem Value="ARRIVED">到达目的地</asp:ListItem>
<asp:ListItem Value="SIGNED">已签收</asp:ListItem>
</asp:DropDownList></div>
<div>跟踪信息: <sym:TextBox ID="messagetb" runat="server" CanBeNull="必填" MaxLength="500" Columns="60" /></div>
<sym:Button ID="addbtn" runat="server" Text="批量添加" OnClick="addbtn_Click" />
<h3>从Excel导入</h3>
<div>Excel文件（第1列运单号，第2列动作，第3列跟踪信息）: <asp:FileUpload ID="fileUp" runat="server" />
<sym:Button ID="importbtn" runat="server" Text="导入" OnClick="importbtn_Click" CausesValidation="false" /></div>
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
<sym:Button ID="backbtn2" runat="server" Text="跟踪记录" OnClientClick="location.href='admin_track.aspx'; return false;" CausesValidation="false" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
