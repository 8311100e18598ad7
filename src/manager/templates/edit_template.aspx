<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.templates.edit_template" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑模板文件</title>
<script type="text/javascript">
function checkHtm(source, args) { args.IsValid = /\.htm$/i.test(args.Value); }
function insertTag(list) {
    var t = document.getElementById('<%= templatecnttb.ClientID %>');
    if (list.selectedIndex < 0) return;
    var v = list.options[list.selectedIndex].value, s = t.selectionStart || 0, e = t.selectionEnd || 0;
    t.value = t.value.substring(0, s) + v + t.value.substring(e);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>文件: <%= fileInfo %></div>
<div>文件名: <sym:TextBox ID="filenametb" runat="server" CanBeNull="必填" />
<asp:CustomValidator ID="fileNameValidator" runat="server" ControlToValidate="filenametb" ClientValidationFunction="checkHtm" ErrorMessage="文件扩展名须为htm" Display="Dynamic" /></div>
<div>可用标签（双击插入）: <asp:ListBox ID="tag" runat="server" Rows="6" ondblclick="insertTag(this)" /></div>
<asp:Literal ID="languageL" runat="server" Text='<%# ShowTemplateLanguage() %>' />
<div>变量: <asp:ListBox ID="var" runat="server" Rows="6" ondblclick="insertTag(this)" /></div>
<div>模板内容:<br /><asp:TextBox ID="templatecnttb" runat="server" TextMode="MultiLine" Rows="25" Columns="100" />
<asp:RequiredFieldValidator ID="cntRequire" runat="server" ControlToValidate="templatecnttb" ErrorMessage="模板内容不能为空" Display="Dynamic" /></div>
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
