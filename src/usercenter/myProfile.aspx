<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myProfile" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table class="form">
<tr><td>仓库编号:</td><td><asp:Literal ID="storageNoL" runat="server" /></td></tr>
<tr><td>名(First Name):</td><td><sym:TextBox ID="nametb" runat="server" CanBeNull="必填" MaxLength="50" /></td></tr>
<tr><td>姓(Last Name):</td><td><sym:TextBox ID="lastnametb" runat="server" CanBeNull="必填" MaxLength="50" /></td></tr>
<tr><td>电子邮箱:</td><td><asp:Label ID="oldemailtb" runat="server" /></td></tr>
<tr><td>新邮箱:</td><td><sym:TextBox ID="newemailtb" runat="server" MaxLength="100" /></td></tr>
<tr><td>所在地区:</td><td>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" />
<sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList>
<sym:DropDownList ID="citydpl" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList>
</ContentTemplate>
</asp:UpdatePanel>
</td></tr>
<tr><td>身份证号:</td><td><sym:TextBox ID="idcardtb" runat="server" MaxLength="50" /></td></tr>
<tr><td>电话:</td><td><sym:TextBox ID="teltb" runat="server" MaxLength="50" /></td></tr>
<tr><td>手机:</td><td><asp:Label ID="mobileL" runat="server" /> <sym:TextBox ID="mobiletb" runat="server" CanBeNull="必填" MaxLength="30" /> <asp:Label ID="mobileHint" runat="server" Text="留空则不修改" /></td></tr>
<tr><td>地址1:</td><td><sym:TextBox ID="addresstb1" runat="server" MaxLength="250" /></td></tr>
<tr><td>地址2:</td><td><sym:TextBox ID="addresstb2" runat="server" MaxLength="250" /></td></tr>
<tr><td>邮编:</td><td><sym:TextBox ID="zipcodetb" runat="server" MaxLength="20" /></td></tr>
<tr><td>旺旺:</td><td><sym:TextBox ID="wwtb" runat="server" MaxLength="50" /></td></tr>
<tr><td>QQ:</td><td><sym:TextBox ID="qqtb" runat="server" MaxLength="50" /></td></tr>
<tr><td>支付宝账号:</td><td><sym:TextBox ID="alipaytb" runat="server" MaxLength="100" /></td></tr>
<tr><td>支付宝户名:</td><td><sym:TextBox ID="alipayHoldertb" runat="server" MaxLength="100" /></td></tr>
<tr><td>微信:</td><td><sym:TextBox ID="weixintb" runat="server" MaxLength="100" /></td></tr>
<tr><td>备注:</td><td><sym:TextBox ID="remarktb" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>安全问题:</td><td><sym:TextBox ID="asktb" runat="server" CanBeNull="必填" MaxLength="100" /></td></tr>
<tr><td>答案:</td><td><sym:TextBox ID="ansowertb" runat="server" CanBeNull="必填" MaxLength="100" /> <asp:Label ID="ansowerHint" runat="server" Text="留空则不修改" /></td></tr>
<tr id="checkMobile" runat="server"><td>原手机号:</td><td><sym:TextBox ID="mobiletb2" runat="server" CanBeNull="必填" MaxLength="30" /></td></tr>
</table>
<asp:Button ID="changebtn" runat="server" Text="保存" OnClick="changebtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
