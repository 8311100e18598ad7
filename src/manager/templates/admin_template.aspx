<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.templates.admin_template" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="dataView" runat="server" OnRowCommand="dataView_RowCommand">
</asp:GridView>
<sym:Button ID="addindexbtn" runat="server" Text="addindexbtn" OnClick="addindexbtn_Click" />
<sym:Button ID="delindexbtn" runat="server" Text="delindexbtn" OnClick="delindexbtn_Click" />
<asp:GridView ID="listDataView" runat="server" OnRowCommand="listDataView_RowCommand">
</asp:GridView>
<sym:Button ID="addlistbtn" runat="server" Text="addlistbtn" OnClick="addlistbtn_Click" />
<sym:Button ID="dellistbtn" runat="server" Text="dellistbtn" OnClick="dellistbtn_Click" />
<asp:GridView ID="cntDataView" runat="server" OnRowCommand="cntDataView_RowCommand">
</asp:GridView>
<sym:Button ID="addcntbtn" runat="server" Text="addcntbtn" OnClick="addcntbtn_Click" />
<sym:Button ID="delcntbtn" runat="server" Text="delcntbtn" OnClick="delcntbtn_Click" />
<asp:GridView ID="pageDataView" runat="server" OnRowCommand="pageDataView_RowCommand">
</asp:GridView>
<sym:Button ID="addpagebtn" runat="server" Text="addpagebtn" OnClick="addpagebtn_Click" />
<sym:Button ID="delpagebtn" runat="server" Text="delpagebtn" OnClick="delpagebtn_Click" />
<asp:GridView ID="otherDataView" runat="server" OnRowCommand="otherDataView_RowCommand">
</asp:GridView>
<sym:Button ID="addotherbtn" runat="server" Text="addotherbtn" OnClick="addotherbtn_Click" />
<sym:Button ID="delotherbtn" runat="server" Text="delotherbtn" OnClick="delotherbtn_Click" />
<asp:GridView ID="tagDataView" runat="server" OnRowCommand="tagDataView_RowCommand">
</asp:GridView>
<sym:Button ID="addtagbtn" runat="server" Text="addtagbtn" OnClick="addtagbtn_Click" />
<sym:Button ID="deltagbtn" runat="server" Text="deltagbtn" OnClick="deltagbtn_Click" />
<asp:GridView ID="cntTagView" runat="server">
</asp:GridView>
<sym:Button ID="addcnttagbtn" runat="server" Text="addcnttagbtn" OnClick="addcnttagbtn_Click" />
<sym:Button ID="delcnttagbtn" runat="server" Text="delcnttagbtn" OnClick="delcnttagbtn_Click" />
<asp:GridView ID="SpecialView" runat="server">
</asp:GridView>
<sym:Button ID="addspecial" runat="server" Text="addspecial" />
<sym:Button ID="delspecial" runat="server" Text="delspecial" />
</form>
</body>
</html>
