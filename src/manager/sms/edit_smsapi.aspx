<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.sms.edit_smsapi" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑短信接口</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>接口名称: <sym:TextBox ID="apinametb" runat="server" CanBeNull="必填" ErrorMessage="请填写接口名称" /></div>
<div>接口代码: <sym:TextBox ID="apicodetb" runat="server" /></div>
<div>服务地址: <sym:TextBox ID="serviceurltb" runat="server" CanBeNull="必填" ErrorMessage="请填写服务地址" Columns="80" /></div>
<div>发送参数（POST，留空则以GET访问服务地址）: <sym:TextBox ID="sendparamtb" runat="server" Columns="80" /></div>
<div>成功返回值: <sym:TextBox ID="sendresulttb" runat="server" /></div>
<div>编码: <sym:TextBox ID="encodingtb" runat="server" Text="utf-8" /></div>
<div>可用标签: {corpid} 帐号 {corppwd} 密码 {corpservice} 服务号 {mobile} 手机号 {content} 短信内容</div>
<div>默认接口: <asp:RadioButtonList ID="isDefaultcb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1">是</asp:ListItem>
<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
</asp:RadioButtonList></div>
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
