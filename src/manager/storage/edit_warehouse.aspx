<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.storage.edit_warehouse" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑仓库</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>所在区域: <asp:DropDownList ID="areadpl" runat="server" /></div>
<div>仓库名称: <sym:TextBox ID="housenametb" runat="server" CanBeNull="必填" MaxLength="100" /></div>
<div>默认仓库: <asp:CheckBox ID="isDefaultcb" runat="server" /></div>
<div>仓库代码: <sym:TextBox ID="hosecodetb" runat="server" MaxLength="50" /></div>
<div>标题: <sym:TextBox ID="titletb" runat="server" MaxLength="255" /></div>
<div>货币: <asp:DropDownList ID="currencydpl" runat="server" /></div>
<div>重量单位: <sym:TextBox ID="weightUnittb" runat="server" MaxLength="20" /></div>
<div>尺寸单位: <sym:TextBox ID="sizeUnittb" runat="server" MaxLength="20" /></div>
<div>体积单位: <sym:TextBox ID="volumeUnittb" runat="server" MaxLength="20" /></div>
<div>仓储费: <sym:TextBox ID="storagetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>免费仓储天数: <sym:TextBox ID="warehousingfreetb" runat="server" Text="0" MinimumValue="0" /></div>
<div>入库费: <sym:TextBox ID="warehousingtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>销毁天数: <sym:TextBox ID="distorydaystb" runat="server" Text="0" MinimumValue="0" /></div>
<div>转运费: <sym:TextBox ID="rollovertb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>操作费: <sym:TextBox ID="operatetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>加固费: <sym:TextBox ID="fixedtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>缠绕费: <sym:TextBox ID="stretchtb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>地址: <sym:TextBox ID="addresstb" runat="server" MaxLength="255" /></div>
<div>城市: <sym:TextBox ID="citytb" runat="server" MaxLength="100" /></div>
<div>省/州: <sym:TextBox ID="provincetb" runat="server" MaxLength="100" /></div>
<div>邮编: <sym:TextBox ID="zipcodetb" runat="server" MaxLength="20" /></div>
<div>电话: <sym:TextBox ID="teltb" runat="server" MaxLength="50" /></div>
<div>备注: <sym:TextBox ID="notetb" runat="server" TextMode="MultiLine" Rows="3" /></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" /></div>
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
