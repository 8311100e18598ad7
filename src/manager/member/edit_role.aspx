<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.edit_role" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑会员组</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><td>组名:</td><td><sym:TextBox ID="rolenametb" runat="server" CanBeNull="必填" /></td></tr>
<tr><td>说明:</td><td><sym:TextBox ID="desctb" runat="server" /></td></tr>
<tr><td>颜色:</td><td><sym:TextBox ID="colortb" runat="server" /></td></tr>
<tr><td>组图标:</td><td><sym:TextBox ID="roleavatartb" runat="server" /></td></tr>
<tr><td>积分下限:</td><td><sym:TextBox ID="lowcredittb" runat="server" Text="0" /></td></tr>
<tr><td>金币下限:</td><td><sym:TextBox ID="lowgoldentb" runat="server" Text="0" /></td></tr>
<tr><td>权限:</td><td><asp:CheckBoxList ID="msgcb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="mail">接收邮件</asp:ListItem>
<asp:ListItem Value="message">站内短消息</asp:ListItem>
</asp:CheckBoxList></td></tr>
<tr id="tmp1" runat="server"><td>评论需审核:</td><td><asp:RadioButtonList ID="checkremarktb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1">是</asp:ListItem>
<asp:ListItem Value="0" Selected="True">否</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr id="tmp2" runat="server"><td>评论最大长度:</td><td><sym:TextBox ID="maxlengthtb" runat="server" Text="0" /></td></tr>
<tr id="tmp3" runat="server"><td>允许上传类型:</td><td><sym:TextBox ID="allowextb" runat="server" /></td></tr>
<tr id="tmp4" runat="server"><td>单个文件大小(KB):</td><td><sym:TextBox ID="maxsizetb" runat="server" Text="0" /></td></tr>
<tr id="tmp5" runat="server"><td>空间大小(KB):</td><td><sym:TextBox ID="maxSpacetb" runat="server" Text="0" /></td></tr>
<tr><td>折扣(0-1):</td><td><sym:TextBox ID="discounttb" runat="server" Text="1" CanBeNull="必填" />
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="discounttb" Type="Double" MinimumValue="0" MaximumValue="1" ErrorMessage="折扣须在0到1之间" Display="Dynamic" /></td></tr>
<tr id="tmp6" runat="server"><td>返利(%):</td><td><sym:TextBox ID="rebatetb" runat="server" Text="0" CanBeNull="必填" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="rebatetb" Type="Double" MinimumValue="0" MaximumValue="100" ErrorMessage="返利须在0到100之间" Display="Dynamic" /></td></tr>
<tr id="tmp7" runat="server"><td>计费方式:</td><td><asp:RadioButtonList ID="Billingtb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">不计费</asp:ListItem>
<asp:ListItem Value="1">按次扣点</asp:ListItem>
</asp:RadioButtonList> 扣点数: <sym:TextBox ID="Subtracttb" runat="server" Text="0" /></td></tr>
<tr id="tmp8" runat="server"><td>注册验证:</td><td><asp:RadioButtonList ID="checktypetb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0" Selected="True">无需验证</asp:ListItem>
<asp:ListItem Value="1">邮件验证</asp:ListItem>
<asp:ListItem Value="2">人工审核</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr id="tmp9" runat="server"><td>允许注册:</td><td><asp:RadioButtonList ID="allowregtb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1">允许</asp:ListItem>
<asp:ListItem Value="0" Selected="True">不允许</asp:ListItem>
</asp:RadioButtonList></td></tr>
</table>
<sym:Button ID="setbtn" runat="server" Text="保存" OnClick="setbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
