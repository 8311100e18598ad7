<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.global.edit_category" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑栏目</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="ViewPermtb" runat="server" />
<asp:HiddenField ID="PostPermtb" runat="server" />
<asp:HiddenField ID="ReplyPermtb" runat="server" />
<asp:HiddenField ID="NeedCheckPermtb" runat="server" />
<asp:HiddenField ID="EditPermtb" runat="server" />
<asp:HiddenField ID="AutoNeedCheckPermtb" runat="server" />
<asp:HiddenField ID="ReplyNeedChecktb" runat="server" />
<asp:HiddenField ID="adminViewtb" runat="server" />
<asp:HiddenField ID="adminAddtb" runat="server" />
<asp:HiddenField ID="adminEdittb" runat="server" />
<asp:HiddenField ID="adminChecktb" runat="server" />
<asp:HiddenField ID="adminSorttb" runat="server" />
<asp:HiddenField ID="adminDeltb" runat="server" />
<asp:HiddenField ID="adminManagertb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>上级栏目: <asp:DropDownList ID="catelistdpl" runat="server" /></div>
<div>栏目类型: <asp:RadioButtonList ID="categoryTypeiddpl" runat="server" OnSelectedIndexChanged="categoryTypeiddpl_SelectedIndexChanged" AutoPostBack="true" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">栏目</asp:ListItem><asp:ListItem Value="1">频道</asp:ListItem><asp:ListItem Value="2">外部链接</asp:ListItem><asp:ListItem Value="3">单篇页面</asp:ListItem></asp:RadioButtonList></div>
<div>允许投稿: <asp:RadioButtonList ID="allowPostcb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">允许</asp:ListItem><asp:ListItem Value="0">不允许</asp:ListItem></asp:RadioButtonList></div>
<div>栏目名称: <sym:TextBox ID="categoryNametb" runat="server" CanBeNull="必填" /></div>
<div>启用: <asp:CheckBox ID="Enablecb" runat="server" Checked="true" /></div>
<div>频道图标: <sym:TextBox ID="channellogotb" runat="server" /></div>
<div>简称: <sym:TextBox ID="shortNametb" runat="server" /></div>
<div>标题: <sym:TextBox ID="titletb" runat="server" /></div>
<div>描述: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>内容模型: <sym:DropDownList ID="cntModeldpl" runat="server" /></div>
<div>静态目录: <sym:TextBox ID="staticpathtb" runat="server" CanBeNull="必填" /></div>
<div>链接地址: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>全部显示: <asp:CheckBox ID="displayallcb" runat="server" onclick="var c=this.checked,i=0,b;while((b=document.getElementById('displaycb_'+i++))){b.checked=c;}" /></div>
<div>显示位置: <asp:CheckBoxList ID="displaycb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">顶部导航</asp:ListItem><asp:ListItem Value="2">侧边导航</asp:ListItem><asp:ListItem Value="3">底部导航</asp:ListItem><asp:ListItem Value="4">父栏目中</asp:ListItem><asp:ListItem Value="5">主导航</asp:ListItem><asp:ListItem Value="6">相关栏目</asp:ListItem><asp:ListItem Value="7">新窗口打开</asp:ListItem></asp:CheckBoxList></div>
<div>关键字: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>页面描述: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>每页条数: <sym:TextBox ID="pagesizetb" runat="server" Text="20" MinimumValue="1" /></div>
<div>内容新窗口打开: <asp:CheckBox ID="cntnewwincb" runat="server" /></div>
<div>列表样式: <sym:DropDownList ID="liststyedpl" runat="server"><asp:ListItem Value="0">标题列表</asp:ListItem><asp:ListItem Value="1">图文列表</asp:ListItem></sym:DropDownList></div>
<div>顶部广告: <FCKeditorV2:FCKeditor ID="topadtb" runat="server" Height="80" /></div>
<div>侧边广告: <FCKeditorV2:FCKeditor ID="sideadtb" runat="server" Height="80" /></div>
<div>底部广告: <FCKeditorV2:FCKeditor ID="bottomadtb" runat="server" Height="80" /></div>
<div>列表前广告: <FCKeditorV2:FCKeditor ID="beforeadtb" runat="server" Height="80" /></div>
<div>列表后广告: <FCKeditorV2:FCKeditor ID="afteradtb" runat="server" Height="80" /></div>
<div>内容页顶部广告: <FCKeditorV2:FCKeditor ID="CntTopAdtb" runat="server" Height="80" /></div>
<div>内容页底部广告: <FCKeditorV2:FCKeditor ID="CntBottomAdtb" runat="server" Height="80" /></div>
<div>内容页侧边广告: <FCKeditorV2:FCKeditor ID="CntSideAdtb" runat="server" Height="80" /></div>
<div>内容前广告: <FCKeditorV2:FCKeditor ID="CntBeforeAdtb" runat="server" Height="80" /></div>
<div>内容后广告: <FCKeditorV2:FCKeditor ID="CntAfterAdtb" runat="server" Height="80" /></div>
<div>内容中广告: <FCKeditorV2:FCKeditor ID="CntAdtb" runat="server" Height="80" /></div>
<div>栏目内容: <FCKeditorV2:FCKeditor ID="messagetb" runat="server" Height="80" /></div>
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
