<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_menu" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑菜单</title>
<script type="text/javascript">
function getchild(pid) {
    document.getElementById('parentIdtb').value = pid;
    var x = new XMLHttpRequest();
    x.open('GET', '../inc/getmenu.aspx?parentid=' + pid + '&t=' + new Date().getTime(), true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.status == 200) {
            var span = document.createElement('span');
            span.innerHTML = x.responseText;
            document.getElementById('parentname').appendChild(span);
        }
    };
    x.send(null);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:HiddenField ID="parentIdtb" runat="server" Value="0" />
<div>上级菜单: <span id="parentname" runat="server"></span></div>
<div>菜单名称: <sym:TextBox ID="menuNametb" runat="server" CanBeNull="必填" /></div>
<div>描述: <sym:TextBox ID="desctb" runat="server" /></div>
<div>图标: <sym:TextBox ID="imagetb" runat="server" /></div>
<div>链接地址: <sym:TextBox ID="urltb" runat="server" /></div>
<div>是否展开: <asp:RadioButtonList ID="isopentb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></div>
<div>打开位置: <asp:RadioButtonList ID="targetcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="main" Selected="True">右侧菜单</asp:ListItem><asp:ListItem Value="left">左侧菜单</asp:ListItem><asp:ListItem Value="top">顶部菜单</asp:ListItem><asp:ListItem Value="_self">当前窗口</asp:ListItem><asp:ListItem Value="_blank">新窗口</asp:ListItem></asp:RadioButtonList></div>
<div>样式: <sym:TextBox ID="csstb" runat="server" /></div>
<div>脚本: <sym:TextBox ID="jstb" runat="server" /></div>
<div>排序: <sym:TextBox ID="sortidtb" runat="server" Text="0" MinimumValue="0" /></div>
<div>会员组: <asp:CheckBoxList ID="rolescb" runat="server" RepeatDirection="Horizontal" /></div>
<div>管理组: <asp:CheckBoxList ID="groupcb" runat="server" RepeatDirection="Horizontal" /></div>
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
