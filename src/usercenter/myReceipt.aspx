<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myReceipt" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>shippingNotb: <sym:TextBox ID="shippingNotb" runat="server" /></div>
<div>goodsNametb: <sym:TextBox ID="goodsNametb" runat="server" /></div>
<div>starttimetb: <sym:TextBox ID="starttimetb" runat="server" /></div>
<div>endtimetb: <sym:TextBox ID="endtimetb" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<div>warehousedpl: <sym:DropDownList ID="warehousedpl" runat="server" /></div>
<asp:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<asp:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="cgv" runat="server">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<div id="delDIV" runat="server"></div>
<asp:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</asp:Content>
