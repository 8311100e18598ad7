<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addService" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>warehousedpl: <asp:DropDownList ID="warehousedpl" runat="server" /></div>
<asp:CustomValidator ID="storageVL" runat="server" ErrorMessage="*" Display="Dynamic" />
<asp:HiddenField ID="goodsIdstb" runat="server" />
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>serviceListcb: <asp:RadioButtonList ID="serviceListcb" runat="server" /></div>
<div>AttributeL: <sym:TextBox ID="AttributeL" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
