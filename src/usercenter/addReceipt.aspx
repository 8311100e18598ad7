<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addReceipt" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>enumIddpl: <asp:DropDownList ID="enumIddpl" runat="server" /></div>
<div>quntitydpl: <asp:DropDownList ID="quntitydpl" runat="server" /></div>
<asp:CustomValidator ID="enumIdVl" runat="server" ErrorMessage="*" Display="Dynamic" />
<asp:CustomValidator ID="quntityVl" runat="server" ErrorMessage="*" Display="Dynamic" />
<div>shippingNamedpl: <asp:DropDownList ID="shippingNamedpl" runat="server" /></div>
<div>shippingOrdertb: <sym:TextBox ID="shippingOrdertb" runat="server" /></div>
<asp:CustomValidator ID="shippingNameVL" runat="server" ErrorMessage="*" Display="Dynamic" />
<table><tr id="telTR" runat="server"><td></td></tr></table>
<div>shippingTeltb: <sym:TextBox ID="shippingTeltb" runat="server" /></div>
<div>pricetb: <sym:TextBox ID="pricetb" runat="server" /></div>
<div>weighttb: <sym:TextBox ID="weighttb" runat="server" /></div>
<div>goodsNametb: <sym:TextBox ID="goodsNametb" runat="server" /></div>
<div>salerdpl: <asp:DropDownList ID="salerdpl" runat="server" /></div>
<div>salerNumbertb: <sym:TextBox ID="salerNumbertb" runat="server" /></div>
<div>lengthtb: <sym:TextBox ID="lengthtb" runat="server" /></div>
<div>widthtb: <sym:TextBox ID="widthtb" runat="server" /></div>
<div>heighttb: <sym:TextBox ID="heighttb" runat="server" /></div>
<div>AttributeL: <sym:TextBox ID="AttributeL" runat="server" /></div>
<div>certificateUp1: <asp:FileUpload ID="certificateUp1" runat="server" /></div>
<div>certificateUp2: <asp:FileUpload ID="certificateUp2" runat="server" /></div>
<div>certificateUp3: <asp:FileUpload ID="certificateUp3" runat="server" /></div>
<div>certificateUp4: <asp:FileUpload ID="certificateUp4" runat="server" /></div>
<div>certificateUp5: <asp:FileUpload ID="certificateUp5" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
