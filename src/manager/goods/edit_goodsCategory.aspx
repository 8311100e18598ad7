<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_goodsCategory" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑商品栏目</title></head>
<body>
<form id="form1" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>上级栏目: <asp:DropDownList ID="catelistdpl" runat="server" /></div>
<div>栏目名称: <sym:TextBox ID="categoryNametb" runat="server" CanBeNull="必填" ErrorMessage="请填写栏目名称" /></div>
<div>栏目Logo: <sym:TextBox ID="channellogotb" runat="server" /></div>
<div>简称: <sym:TextBox ID="shortNametb" runat="server" /></div>
<div>标题: <sym:TextBox ID="titletb" runat="server" /></div>
<div>说明: <sym:TextBox ID="descriptiontb" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
<div>商品类型: <sym:DropDownList ID="goodsTypedpl" runat="server" /></div>
<div>静态目录: <sym:TextBox ID="staticpathtb" runat="server" CanBeNull="必填" ErrorMessage="请填写静态目录" /></div>
<div>链接地址: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>显示位置: <asp:CheckBox ID="displayallcb" runat="server" Text="全选" />
<asp:CheckBoxList ID="displaycb" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="top">顶部导航</asp:ListItem>
<asp:ListItem Value="side">侧边导航</asp:ListItem>
<asp:ListItem Value="bottom">底部导航</asp:ListItem>
<asp:ListItem Value="parent">在父栏目显示</asp:ListItem>
<asp:ListItem Value="nav">主导航</asp:ListItem>
<asp:ListItem Value="relate">相关栏目</asp:ListItem>
<asp:ListItem Value="newwin">新窗口打开</asp:ListItem>
</asp:CheckBoxList></div>
<div>Meta关键字: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>Meta描述: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>每页条数: <sym:TextBox ID="pagesizetb" runat="server" Text="20" MinimumValue="1" /></div>
<div><asp:CheckBox ID="cntnewwincb" runat="server" Text="内容页新窗口打开" /></div>
<sym:Button ID="addbtn" runat="server" Text="保存" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
