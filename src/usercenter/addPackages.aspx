<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addPackages" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<h2>取件申请</h2>
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table>
<tr><th>取件地址：</th><td><sym:TextBox ID="addresstb" runat="server" CanBeNull="必填" MaxLength="500" /></td></tr>
<tr><th>邮编：</th><td><sym:TextBox ID="zipcodetb" runat="server" MaxLength="20" /></td></tr>
<tr><th>联系人：</th><td><sym:TextBox ID="nametb" runat="server" CanBeNull="必填" MaxLength="100" /></td></tr>
<tr><th>电话：</th><td><sym:TextBox ID="teltb" runat="server" CanBeNull="必填" MaxLength="50" /></td></tr>
<tr><th>包裹件数：</th><td><sym:TextBox ID="numbertb" runat="server" Text="1" CanBeNull="必填" MinimumValue="1" /></td></tr>
<tr><th>取件时间：</th><td><sym:TextBox ID="besttimetb" runat="server" MaxLength="100" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="提交申请" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="返回" OnClick="backbtn_Click" CausesValidation="false" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
