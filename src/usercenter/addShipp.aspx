<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.addShipp" MasterPageFile="~/usercenter/User.master" %>
<%@ Register Src="~/include/control/OperateControl.ascx" TagName="OperateControl" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<div>enumIddpl: <asp:DropDownList ID="enumIddpl" runat="server" /></div>
<asp:CustomValidator ID="enumIdVerify" runat="server" ErrorMessage="*" Display="Dynamic" />
<asp:HiddenField ID="goodsIdstb" runat="server" />
<asp:HiddenField ID="weightstb" runat="server" />
<asp:HiddenField ID="volumetb" runat="server" />
<asp:HiddenField ID="servicestb" runat="server" />
<asp:HiddenField ID="discounttb" runat="server" />
<asp:HiddenField ID="exchangetb" runat="server" />
<asp:HiddenField ID="weightUnittb" runat="server" />
<asp:HiddenField ID="fixedFeetb" runat="server" />
<asp:HiddenField ID="stretchFeetb" runat="server" />
<div>notetb: <sym:TextBox ID="notetb" runat="server" /></div>
<div>goodsPricetb: <sym:TextBox ID="goodsPricetb" runat="server" /></div>
<div>needInsurancecb: <asp:CheckBox ID="needInsurancecb" runat="server" /></div>
<div>serviceTypecb: <asp:RadioButtonList ID="serviceTypecb" runat="server" /></div>
<div>cargoboxTypecb: <asp:CheckBoxList ID="cargoboxTypecb" runat="server" /></div>
<div>cargoboxNumdpl: <asp:DropDownList ID="cargoboxNumdpl" runat="server" /></div>
<div>fixeddpl: <asp:DropDownList ID="fixeddpl" runat="server" /></div>
<div>newBoxcb: <asp:CheckBox ID="newBoxcb" runat="server" /></div>
<div>fixeddesctb: <sym:TextBox ID="fixeddesctb" runat="server" /></div>
<div>shippingdpl: <asp:DropDownList ID="shippingdpl" runat="server" /></div>
<asp:HiddenField ID="shippingtb" runat="server" />
<div>remarktb: <sym:TextBox ID="remarktb" runat="server" /></div>
<div>addressCb: <asp:CheckBoxList ID="addressCb" runat="server" /></div>
<div>admindpl: <asp:DropDownList ID="admindpl" runat="server" /></div>
<asp:HiddenField ID="uMoneytb" runat="server" />
<table><tr id="autoPayTr" runat="server"><td></td></tr></table>
<div>autopaycb: <asp:RadioButtonList ID="autopaycb" runat="server" /></div>
<div>agreecb: <asp:CheckBox ID="agreecb" runat="server" /></div>
<asp:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<asp:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateControl ID="OperateControl1" runat="server" />
</asp:View>
</asp:MultiView>
</asp:Content>
