<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.order.impor_receipt" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>导入运单</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>Excel 文件（列：运单, 客户编号, 重量, 国内目的地, 仓库）: <asp:FileUpload ID="fileUp" runat="server" /></div>
<sym:Button ID="addbtn" runat="server" Text="导入" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
<asp:View ID="View3" runat="server">
导入失败，Excel 文件须包含 运单, 客户编号, 重量, 国内目的地, 仓库 五列。<asp:Literal ID="infoL" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
