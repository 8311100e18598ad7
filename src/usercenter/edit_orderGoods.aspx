<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.edit_orderGoods" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Label ID="titleL" runat="server" />
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>quantitytb: <sym:TextBox ID="quantitytb" runat="server" /></div>
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="??" ErrorMessage="*" Display="Dynamic" />
<div>attributetb: <sym:TextBox ID="attributetb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<asp:HiddenField ID="NeedPaytb" runat="server" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
