<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.content.edit_article" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑文章</title>
<script type="text/javascript">
function copyTo(list, id) { if (list.selectedIndex > 0) document.getElementById(id).value = list.options[list.selectedIndex].value; }
function uploadTitleImage(input) {
    if (!input.files || !input.files.length) return;
    var data = new FormData();
    data.append('Filedata', input.files[0]);
    var x = new XMLHttpRequest();
    x.open('POST', '/include/UploadHandler.ashx?folder=/upfiles/article/', true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.responseText == '1') {
            var m = document.cookie.match(/(?:^|; )lastimg=([^;]*)/);
            if (m) document.getElementById('<%= titleimage.ClientID %>').value = '/upfiles/article/' + decodeURIComponent(m[1]);
        }
    };
    x.send(data);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>所属栏目: <asp:DropDownList ID="catedpl" runat="server" /></div>
<div>标题: <sym:TextBox ID="titletb" runat="server" CanBeNull="必填" Columns="60" /></div>
<div>属性: <asp:CheckBoxList ID="attrcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">推荐</asp:ListItem><asp:ListItem Value="2" Selected="True">允许评论</asp:ListItem></asp:CheckBoxList></div>
<div>标题图片: <sym:TextBox ID="titleimage" runat="server" Columns="50" /> 上传: <input type="file" accept="image/*" onchange="uploadTitleImage(this)" /></div>
<div>关键字: <sym:TextBox ID="metakeytb" runat="server" Columns="60" /></div>
<div>页面描述: <sym:TextBox ID="metadesctb" runat="server" Columns="60" /></div>
<div>外部链接: <sym:TextBox ID="extlink" runat="server" Columns="60" /></div>
<div>分页标题: <asp:TextBox ID="subtitle" runat="server" Columns="40" /></div>
<div>分页: <asp:Label ID="curpage" runat="server" Text="第1页" />
<asp:Button ID="prevbtn" runat="server" Text="上一页" OnClick="prevbtn_Click" Enabled="false" CausesValidation="false" />
<asp:DropDownList ID="pagelist" runat="server" OnSelectedIndexChanged="pagelist_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Selected="True">第1页</asp:ListItem></asp:DropDownList>
<asp:Button ID="nextbtn" runat="server" Text="下一页" OnClick="nextbtn_Click" Enabled="false" CausesValidation="false" />
<asp:Button ID="Insertpage" runat="server" Text="插入分页" OnClick="Insertpage_Click" CausesValidation="false" />
<asp:Button ID="Delpage" runat="server" Text="删除本页" OnClick="Delpage_Click" Enabled="false" CausesValidation="false" />
<asp:Button ID="Clearbtn" runat="server" Text="清空内容" OnClick="Clearbtn_Click" CausesValidation="false" OnClientClick="return confirm('确定清空全部分页内容吗？');" /></div>
<div>内容: <FCKeditorV2:FCKeditor ID="contenttb" runat="server" Height="300" /></div>
<div>摘要: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>标签: <sym:TextBox ID="tag" runat="server" /></div>
<div>作者: <sym:TextBox ID="author" runat="server" /> <asp:DropDownList ID="chooseauthor" runat="server" onchange="copyTo(this,'author')"><asp:ListItem Value="">选择作者</asp:ListItem><asp:ListItem Value="佚名">佚名</asp:ListItem><asp:ListItem Value="本站">本站</asp:ListItem></asp:DropDownList></div>
<div>作者邮箱: <sym:TextBox ID="authoremailtb" runat="server" /> <asp:DropDownList ID="authoremaildpl" runat="server" onchange="copyTo(this,'authoremailtb')"><asp:ListItem Value="">选择邮箱</asp:ListItem></asp:DropDownList></div>
<div>来源: <sym:TextBox ID="sourceweb" runat="server" /> <asp:DropDownList ID="sourcedpl" runat="server" onchange="copyTo(this,'sourceweb')"><asp:ListItem Value="">选择来源</asp:ListItem><asp:ListItem Value="本站原创">本站原创</asp:ListItem><asp:ListItem Value="网络">网络</asp:ListItem></asp:DropDownList></div>
<div>来源地址: <sym:TextBox ID="sourceurl" runat="server" Columns="50" /> <asp:DropDownList ID="sourceurldpl" runat="server" onchange="copyTo(this,'sourceurl')"><asp:ListItem Value="">选择地址</asp:ListItem><asp:ListItem Value="/">本站</asp:ListItem></asp:DropDownList></div>
<div>添加时间: <sym:TextBox ID="addtime" runat="server" /></div>
<div>状态: <asp:RadioButtonList ID="statuscb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">待审</asp:ListItem><asp:ListItem Value="1">已审</asp:ListItem><asp:ListItem Value="99" Selected="True">终审通过</asp:ListItem></asp:RadioButtonList></div>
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
