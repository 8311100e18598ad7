<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.content.edit_product" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑产品</title>
<script type="text/javascript">
function copyTo(list, id) { if (list.selectedIndex > 0) document.getElementById(id).value = list.options[list.selectedIndex].value; }
function uploadTitleImage(input, id) {
    if (!input.files || !input.files.length) return;
    var data = new FormData();
    data.append('Filedata', input.files[0]);
    var x = new XMLHttpRequest();
    x.open('POST', '/include/UploadHandler.ashx?folder=/upfiles/article/', true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.responseText == '1') {
            var m = document.cookie.match(/(?:^|; )lastimg=([^;]*)/);
            if (m) document.getElementById(id).value = '/upfiles/article/' + decodeURIComponent(m[1]);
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
<asp:HiddenField ID="addusertb" runat="server" />
<div>标题: <sym:TextBox ID="titletb" runat="server" CanBeNull="必填" Columns="60" /></div>
<div>产品编号: <sym:TextBox ID="productNotb" runat="server" /></div>
<div>属性: <asp:CheckBoxList ID="attrcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">精华</asp:ListItem><asp:ListItem Value="2">推荐</asp:ListItem><asp:ListItem Value="3" Selected="True">允许评论</asp:ListItem><asp:ListItem Value="4">热销</asp:ListItem><asp:ListItem Value="5">特价</asp:ListItem></asp:CheckBoxList></div>
<div>评级: <asp:DropDownList ID="ratedpl" runat="server" OnSelectedIndexChanged="ratedpl_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">不评级</asp:ListItem><asp:ListItem Value="1">一星</asp:ListItem><asp:ListItem Value="2">二星</asp:ListItem><asp:ListItem Value="3">三星</asp:ListItem><asp:ListItem Value="4">四星</asp:ListItem><asp:ListItem Value="5">五星</asp:ListItem></asp:DropDownList></div>
<asp:Panel ID="introDiv" runat="server" Visible="false"><div>评级说明: <sym:TextBox ID="introtb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div></asp:Panel>
<div>标题图片: <sym:TextBox ID="titleimage" runat="server" Columns="50" /> 上传: <input type="file" accept="image/*" onchange="uploadTitleImage(this,'titleimage')" /></div>
<div>价格: <sym:TextBox ID="pricetb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>库存: <sym:TextBox ID="Storagetb" runat="server" Text="0" MinimumValue="0" /></div>
<div>运费: <sym:TextBox ID="feighttb" runat="server" Text="0" CanBeNull="必填" MinimumValue="0" /></div>
<div>关键字: <sym:TextBox ID="metakeytb" runat="server" Columns="60" /></div>
<div>页面描述: <sym:TextBox ID="metadesctb" runat="server" Columns="60" /></div>
<div>外部链接: <sym:TextBox ID="extlink" runat="server" Columns="60" /></div>
<div>产品名称: <sym:TextBox ID="productnametb" runat="server" Columns="60" /></div>
<div>商品链接: <sym:TextBox ID="itemlinktb" runat="server" Columns="60" /></div>
<div>内容: <FCKeditorV2:FCKeditor ID="contenttb" runat="server" Height="300" /></div>
<div>摘要: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>标签: <sym:TextBox ID="tag" runat="server" /></div>
<div>商家: <sym:TextBox ID="Dealertb" runat="server" /></div>
<div>评价链接: <sym:TextBox ID="ratelinktb" runat="server" Columns="60" /></div>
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
