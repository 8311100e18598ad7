<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.global.edit_category" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="ViewPermtb" runat="server" />
<asp:HiddenField ID="PostPermtb" runat="server" />
<asp:HiddenField ID="ReplyPermtb" runat="server" />
<asp:HiddenField ID="NeedCheckPermtb" runat="server" />
<asp:HiddenField ID="EditPermtb" runat="server" />
<asp:HiddenField ID="AutoNeedCheckPermtb" runat="server" />
<asp:HiddenField ID="ReplyNeedChecktb" runat="server" />
<asp:HiddenField ID="adminViewtb" runat="server" />
<asp:HiddenField ID="adminAddtb" runat="server" />
<asp:HiddenField ID="adminEdittb" runat="server" />
<asp:HiddenField ID="adminChecktb" runat="server" />
<asp:HiddenField ID="adminSorttb" runat="server" />
<asp:HiddenField ID="adminDeltb" runat="server" />
<asp:HiddenField ID="adminManagertb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
<ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
<div>catelistdpl: <asp:DropDownList ID="catelistdpl" runat="server" /></div>
<div>categoryTypeiddpl: <asp:RadioButtonList ID="categoryTypeiddpl" runat="server" OnSelectedIndexChanged="categoryTypeiddpl_SelectedIndexChanged" AutoPostBack="true" /></div>
<div>allowPostcb: <asp:RadioButtonList ID="allowPostcb" runat="server" /></div>
<div>categoryNametb: <sym:TextBox ID="categoryNametb" runat="server" /></div>
<div>Enablecb: <asp:CheckBox ID="Enablecb" runat="server" /></div>
<div>channellogotb: <sym:TextBox ID="channellogotb" runat="server" /></div>
<div>shortNametb: <sym:TextBox ID="shortNametb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>descriptiontb: <sym:TextBox ID="descriptiontb" runat="server" /></div>
<div>cntModeldpl: <sym:DropDownList ID="cntModeldpl" runat="server" /></div>
<div>staticpathtb: <sym:TextBox ID="staticpathtb" runat="server" /></div>
<div>Linkurltb: <sym:TextBox ID="Linkurltb" runat="server" /></div>
<div>displayallcb: <asp:CheckBox ID="displayallcb" runat="server" /></div>
<div>displaycb: <asp:CheckBoxList ID="displaycb" runat="server" /></div>
<div>metakeytb: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>metadesctb: <sym:TextBox ID="metadesctb" runat="server" /></div>
<div>pagesizetb: <sym:TextBox ID="pagesizetb" runat="server" /></div>
<div>cntnewwincb: <asp:CheckBox ID="cntnewwincb" runat="server" /></div>
<div>liststyedpl: <sym:DropDownList ID="liststyedpl" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="topadtb" runat="server" />
<FCKeditorV2:FCKeditor ID="sideadtb" runat="server" />
<FCKeditorV2:FCKeditor ID="bottomadtb" runat="server" />
<FCKeditorV2:FCKeditor ID="beforeadtb" runat="server" />
<FCKeditorV2:FCKeditor ID="afteradtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntTopAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntBottomAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntSideAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntBeforeAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntAfterAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="CntAdtb" runat="server" />
<FCKeditorV2:FCKeditor ID="messagetb" runat="server" />
<sym:Button ID="addbtn" runat="server" Text="addbtn" OnClick="addbtn_Click" />
<sym:Button ID="backbtn" runat="server" Text="backbtn" OnClick="backbtn_Click" />
</asp:View>
<asp:View ID="View2" runat="server">
<uc:OperateInfo ID="OperateInfo1" runat="server" />
</asp:View>
</asp:MultiView>
</form>
</body>
</html>
