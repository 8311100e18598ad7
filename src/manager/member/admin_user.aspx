<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.member.admin_user" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>filter1: <sym:DropDownList ID="filter1" runat="server" /></div>
<div>searchbox: <sym:TextBox ID="searchbox" runat="server" /></div>
<div>storageNotb: <sym:TextBox ID="storageNotb" runat="server" /></div>
<div>statusdpl: <sym:DropDownList ID="statusdpl" runat="server" /></div>
<div>filter2: <sym:DropDownList ID="filter2" runat="server" /></div>
<div>sortdpl: <asp:DropDownList ID="sortdpl" runat="server" OnSelectedIndexChanged="sortdpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<asp:Literal ID="userstaticL" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:GridView ID="dataView" runat="server" OnRowCommand="dataView_RowCommand">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
</form>
</body>
</html>
