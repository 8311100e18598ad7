<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_smsTemplate" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑短信模板</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>模板类型: <asp:Label ID="codeTypeL" runat="server" /><sym:DropDownList ID="templateCodedpl" runat="server"><asp:ListItem Value="OrderProcess">订单处理</asp:ListItem><asp:ListItem Value="GoodsNotify">到货入库</asp:ListItem></sym:DropDownList></div>
<div>可用标签: <asp:Label ID="tags" runat="server" /><asp:TextBox ID="tagstb" runat="server" TextMode="MultiLine" Rows="2" Columns="60" /></div>
<div>模板说明: <sym:TextBox ID="maildesctb" runat="server" /><asp:Label ID="maildescL" runat="server" /></div>
<div>标题: <sym:TextBox ID="sujecttb" runat="server" CanBeNull="必填" ErrorMessage="请填写标题" /></div>
<div>短信内容: <sym:TextBox ID="msgtb" runat="server" TextMode="MultiLine" Rows="4" Columns="60" CanBeNull="必填" ErrorMessage="请填写短信内容" /></div>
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
