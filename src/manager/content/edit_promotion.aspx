<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.content.edit_promotion" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑促销</title>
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
function copySite(list) {
    if (list.selectedIndex < 1) return;
    document.getElementById('sitetb').value = list.options[list.selectedIndex].text;
    document.getElementById('sitelinktb').value = list.options[list.selectedIndex].value;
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
<div>价格: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>属性: <asp:CheckBoxList ID="attrcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">推荐</asp:ListItem></asp:CheckBoxList></div>
<div>标题图片: <sym:TextBox ID="titleimage" runat="server" Columns="50" /> 上传: <input type="file" accept="image/*" onchange="uploadTitleImage(this,'titleimage')" /></div>
<div>关键字: <sym:TextBox ID="metakeytb" runat="server" Columns="60" /></div>
<div>页面描述: <sym:TextBox ID="metadesctb" runat="server" Columns="60" /></div>
<div>外部链接: <sym:TextBox ID="extlink" runat="server" Columns="60" /></div>
<div>内容: <FCKeditorV2:FCKeditor ID="contenttb" runat="server" Height="300" /></div>
<div>摘要: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>标签: <sym:TextBox ID="tag" runat="server" /></div>
<div>商城: <sym:TextBox ID="sitetb" runat="server" /> <asp:DropDownList ID="sitedpl" runat="server" DataSourceID="siteSource" DataTextField="SiteName" DataValueField="SiteUrl" AppendDataBoundItems="true" EnableViewState="false" onchange="copySite(this)"><asp:ListItem Value="">选择商城</asp:ListItem></asp:DropDownList>
<asp:ObjectDataSource ID="siteSource" runat="server" TypeName="Symevik.Core.ShopSiteCenter" SelectMethod="GetShopSite"><SelectParameters><asp:Parameter Name="number" Type="Int32" DefaultValue="100" /><asp:Parameter Name="where" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" /><asp:Parameter Name="order" Type="String" DefaultValue="ORDER BY [SortId]" /></SelectParameters></asp:ObjectDataSource></div>
<div>商城链接: <sym:TextBox ID="sitelinktb" runat="server" Columns="60" /></div>
<div>开始日期: <sym:TextBox ID="starttb" runat="server" CanBeNull="必填" /></div>
<div>结束日期: <sym:TextBox ID="endtb" runat="server" CanBeNull="必填" /></div>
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
