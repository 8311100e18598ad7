<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.add_points" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>赠送积分</title>
<script type="text/javascript">
function ShowProcess() { document.getElementById("process").style.display = "block"; }
function HideProcess() { var p = document.getElementById("process"); if (p) p.style.display = "none"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<div id="process" style="display:none">正在处理，请稍候……</div>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>赠送对象: <asp:RadioButtonList ID="typecb" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0">全部会员</asp:ListItem>
<asp:ListItem Value="1" Selected="True">指定会员</asp:ListItem>
</asp:RadioButtonList></div>
<div>会员用户名: <sym:TextBox ID="userNametb" runat="server" /></div>
<div>积分: <sym:TextBox ID="pointstb" runat="server" CanBeNull="必填" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="pointstb" Type="Integer" MinimumValue="0" MaximumValue="1000000" ErrorMessage="请输入整数积分" Display="Dynamic" /></div>
<div>说明: <sym:TextBox ID="desctb" runat="server" /></div>
<sym:Button ID="setbtn" runat="server" Text="赠送" OnClick="setbtn_Click" OnClientClick="ShowProcess();" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
