<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.advert.admin_focus" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div>categorydpl: <sym:DropDownList ID="categorydpl" runat="server" /></div>
<div>citydpl: <sym:DropDownList ID="citydpl" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<sym:Button ID="searchbtn" runat="server" Text="searchbtn" OnClick="searchbtn_Click" />
<asp:GridView ID="cgv" runat="server" OnRowCommand="cgv_RowCommand" OnDataBinding="cgv_DataBinding" OnRowDataBound="cgv_RowDataBound">
</asp:GridView>
<sym:Pager ID="Pager1" runat="server" />
<div>focusCodedpl: <sym:DropDownList ID="focusCodedpl" runat="server" OnSelectedIndexChanged="focusCodedpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>filenametb: <sym:TextBox ID="filenametb" runat="server" /></div>
<div>extnamedpl: <sym:DropDownList ID="extnamedpl" runat="server" /></div>
<div>filelistdpl: <sym:DropDownList ID="filelistdpl" runat="server" /></div>
<div>encodedpl: <sym:DropDownList ID="encodedpl" runat="server" /></div>
<sym:Button ID="createfilebtn" runat="server" Text="createfilebtn" OnClick="createfilebtn_Click" />
<sym:Button ID="delbtn" runat="server" Text="delbtn" OnClick="delbtn_Click" />
<asp:Literal ID="codeTxt" runat="server" />
</form>
</body>
</html>
