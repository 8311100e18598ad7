<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.myOrder" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>orderNotb: <sym:TextBox ID="orderNotb" runat="server" /></div>
<div>starttimetb: <sym:TextBox ID="starttimetb" runat="server" /></div>
<div>endtimetb: <sym:TextBox ID="endtimetb" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<div>shiptotb: <sym:TextBox ID="shiptotb" runat="server" /></div>
<asp:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<asp:Button ID="allbtn" runat="server" Text="allbtn" OnClick="allbtn_Click" />
<asp:GridView ID="dataView" runat="server">
</asp:GridView>
<asp:HiddenField ID="idstb" runat="server" />
<sym:Pager ID="Pager1" runat="server" />
<asp:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</asp:Content>
