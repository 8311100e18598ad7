<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.global.edit_partner" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑合作伙伴</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>名称: <sym:TextBox ID="partnernametb" runat="server" CanBeNull="必填" /></div>
<div>代码: <sym:TextBox ID="partnercodetb" runat="server" CanBeNull="必填" /></div>
<div>描述: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>查询地址: <sym:TextBox ID="actionurltb" runat="server" CanBeNull="必填" Columns="60" /></div>
<div>提交方式: <asp:RadioButtonList ID="methodcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="GET" Selected="True">GET</asp:ListItem><asp:ListItem Value="POST">POST</asp:ListItem></asp:RadioButtonList></div>
<div>参数: <sym:TextBox ID="paramlisttb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>编码: <asp:RadioButtonList ID="encodingcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="utf-8" Selected="True">utf-8</asp:ListItem><asp:ListItem Value="gb2312">gb2312</asp:ListItem><asp:ListItem Value="big5">big5</asp:ListItem></asp:RadioButtonList></div>
<div>发出地规则: <sym:TextBox ID="fromwheretb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>目的地规则: <sym:TextBox ID="towheretb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>件数规则: <sym:TextBox ID="quantitytb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>状态规则: <sym:TextBox ID="statustb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>派送规则: <sym:TextBox ID="deliverytb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>签收规则: <sym:TextBox ID="signedtb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>跟踪列表规则: <sym:TextBox ID="itemlisttb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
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
