<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_address" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<table class="form">
<tr><td>地址名称:</td><td><sym:TextBox ID="addressNametb" runat="server" CanBeNull="必填" MaxLength="100" /></td></tr>
<tr><td>收货人:</td><td><sym:TextBox ID="shiptotb" runat="server" CanBeNull="必填" MaxLength="100" /></td></tr>
<tr><td>电话:</td><td><sym:TextBox ID="teltb" runat="server" MaxLength="50" /></td></tr>
<tr><td>手机:</td><td><sym:TextBox ID="mobiletb" runat="server" CanBeNull="必填" MaxLength="30" /></td></tr>
<tr><td>所在地区:</td><td>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate>
<sym:DropDownList ID="countrydpl" runat="server" OnSelectedIndexChanged="countrydpl_SelectedIndexChanged" AutoPostBack="true" />
<sym:DropDownList ID="provincedpl" runat="server" OnSelectedIndexChanged="provincedpl_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList>
<sym:DropDownList ID="citydpl" runat="server"><asp:ListItem Value="0">请选择</asp:ListItem></sym:DropDownList>
<asp:RequiredFieldValidator ID="countryRequired" runat="server" ControlToValidate="countrydpl" InitialValue="0" ErrorMessage="请选择国家" Display="Dynamic" />
</ContentTemplate>
</asp:UpdatePanel>
</td></tr>
<tr><td>详细地址:</td><td><sym:TextBox ID="addresstb" runat="server" CanBeNull="必填" MaxLength="500" /></td></tr>
<tr><td>邮编:</td><td><sym:TextBox ID="zipcodetb" runat="server" CanBeNull="必填" MaxLength="20" /></td></tr>
<tr><td>备注(标志建筑):</td><td><sym:TextBox ID="remarktb" runat="server" MaxLength="500" /></td></tr>
<tr id="upcardTr" runat="server"><td>身份证:</td><td>
<div><asp:CheckBox ID="upcardcb" runat="server" Text="上传身份证" /></div>
<div>身份证号: <sym:TextBox ID="idnotb" runat="server" MaxLength="50" /></div>
<div>正面: <asp:FileUpload ID="idPositiveUp" runat="server" /> <asp:Image ID="idImage" runat="server" Visible="false" Width="120" /></div>
<div>反面: <asp:FileUpload ID="idObverseUp" runat="server" /> <asp:Image ID="idoImg" runat="server" Visible="false" Width="120" /></div>
</td></tr>
<tr id="isCompanyTr" runat="server"><td>公司:</td><td>
<div><asp:CheckBox ID="isCompanycb" runat="server" Text="公司地址" /></div>
<div>公司名称: <sym:TextBox ID="companytb" runat="server" MaxLength="200" /></div>
</td></tr>
<tr id="uplinTr" runat="server"><td>营业执照:</td><td><asp:FileUpload ID="licenseUp" runat="server" /> <asp:Image ID="licenseImg" runat="server" Visible="false" Width="120" /></td></tr>
</table>
<asp:Button ID="addbtn" runat="server" Text="添加地址" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
