<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.content.edit_consultation" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>回复咨询</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>咨询内容: <sym:TextBox ID="messagetb" runat="server" TextMode="MultiLine" Rows="4" Columns="60" ReadOnly="true" /></div>
<div>回复内容: <sym:TextBox ID="replycnttb" runat="server" TextMode="MultiLine" Rows="4" Columns="60" CanBeNull="必填" /></div>
<sym:Button ID="addbtn" runat="server" Text="回复" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
