<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.member.send_mail" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>群发邮件</title>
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
<div>收件会员组: <sym:DropDownList ID="roledpl" runat="server" /></div>
<div>邮件标题: <sym:TextBox ID="subjecttb" runat="server" CanBeNull="必填" /></div>
<div>邮件内容: <FCKeditorV2:FCKeditor ID="bodytb" runat="server" Height="300px" /></div>
<sym:Button ID="setbtn" runat="server" Text="发送" OnClick="setbtn_Click" OnClientClick="ShowProcess();" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
