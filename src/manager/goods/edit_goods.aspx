<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.manager.goods.edit_goods" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<%@ Register Src="~/manager/inc/OperateInfo.ascx" TagName="OperateInfo" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="uniquetb" runat="server" />
<asp:HiddenField ID="priceListtb" runat="server" />
<asp:HiddenField ID="storeListtb" runat="server" />
<asp:HiddenField ID="noListtb" runat="server" />
<asp:HiddenField ID="idsValuetb" runat="server" />
<asp:HiddenField ID="idsListtb" runat="server" />
<asp:HiddenField ID="attrIdstb" runat="server" />
<asp:HiddenField ID="attrValuetb" runat="server" />
<asp:HiddenField ID="shopIdtb" runat="server" />
<asp:HiddenField ID="cntIdtb" runat="server" />
<asp:HiddenField ID="thumbtb" runat="server" />
<asp:HiddenField ID="attListtb" runat="server" />
<asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
<asp:View ID="View1" runat="server">
<asp:Literal ID="aboutGoodsL" runat="server" />
<asp:Literal ID="thumbImgL" runat="server" />
<asp:Literal ID="attListL" runat="server" />
<div>catedpl: <sym:DropDownList ID="catedpl" runat="server" /></div>
<div>typedpl: <sym:DropDownList ID="typedpl" runat="server" /></div>
<asp:CustomValidator ID="TypeValid" runat="server" OnServerValidate="TypeValid_ServerValidate" ControlToValidate="typedpl" ErrorMessage="*" Display="Dynamic" />
<div>statusIdcb: <asp:RadioButtonList ID="statusIdcb" runat="server" /></div>
<div>elitecb: <asp:CheckBoxList ID="elitecb" runat="server" /></div>
<div>goodsNametb: <asp:TextBox ID="goodsNametb" runat="server" /></div>
<asp:RequiredFieldValidator ID="goodsNameValidator" runat="server" ControlToValidate="goodsNametb" ErrorMessage="*" Display="Dynamic" />
<asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<asp:Image ID="goodsThumb" runat="server" />
<div>thumbUp: <asp:FileUpload ID="thumbUp" runat="server" /></div>
<div>branddpl: <sym:DropDownList ID="branddpl" runat="server" /></div>
<div>sullplierdpl: <sym:DropDownList ID="sullplierdpl" runat="server" /></div>
<div>SKUtb: <sym:TextBox ID="SKUtb" runat="server" /></div>
<div>salepricetb: <sym:TextBox ID="salepricetb" runat="server" /></div>
<div>marketpricetb: <sym:TextBox ID="marketpricetb" runat="server" /></div>
<div>costpricetb: <sym:TextBox ID="costpricetb" runat="server" /></div>
<div>weighttb: <sym:TextBox ID="weighttb" runat="server" /></div>
<div>weightunitdpl: <sym:DropDownList ID="weightunitdpl" runat="server" /></div>
<div>storetb: <sym:TextBox ID="storetb" runat="server" /></div>
<div>unittb: <sym:TextBox ID="unittb" runat="server" /></div>
<div>salestb: <sym:TextBox ID="salestb" runat="server" /></div>
<div>warnnumbertb: <sym:TextBox ID="warnnumbertb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="messagetb" runat="server" />
<asp:CustomValidator ID="MsgValid" runat="server" OnServerValidate="MsgValid_ServerValidate" ErrorMessage="*" Display="Dynamic" />
<div>desctb: <sym:TextBox ID="desctb" runat="server" /></div>
<div>isShippingcb: <asp:RadioButtonList ID="isShippingcb" runat="server" /></div>
<div>commonShipping: <asp:RadioButton ID="commonShipping" runat="server" /></div>
<div>mailtb: <sym:TextBox ID="mailtb" runat="server" /></div>
<div>expresstb: <sym:TextBox ID="expresstb" runat="server" /></div>
<div>emstb: <sym:TextBox ID="emstb" runat="server" /></div>
<div>standardShipping: <asp:RadioButton ID="standardShipping" runat="server" /></div>
<div>addranktb: <sym:TextBox ID="addranktb" runat="server" /></div>
<div>addintegraltb: <sym:TextBox ID="addintegraltb" runat="server" /></div>
<div>integraltb: <sym:TextBox ID="integraltb" runat="server" /></div>
<div>promotioncb: <asp:CheckBox ID="promotioncb" runat="server" /></div>
<div>PromotePricetb: <sym:TextBox ID="PromotePricetb" runat="server" /></div>
<div>starttimetb: <sym:TextBox ID="starttimetb" runat="server" /></div>
<div>endtimetb: <sym:TextBox ID="endtimetb" runat="server" /></div>
<div>titletb: <sym:TextBox ID="titletb" runat="server" /></div>
<div>metakeytb: <sym:TextBox ID="metakeytb" runat="server" /></div>
<div>metadesctb: <sym:TextBox ID="metadesctb" runat="server" /></div>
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
