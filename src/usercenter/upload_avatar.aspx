<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.usercenter.upload_avatar" MasterPageFile="~/usercenter/User.master" %>
<asp:Content ContentPlaceHolderID="MainHolder" runat="server">
<div>当前头像: <asp:Image ID="avatarImage" runat="server" AlternateText="头像" Width="82" Height="82" /></div>
<div>选择图片: <asp:FileUpload ID="upImage" runat="server" />
<asp:RequiredFieldValidator ID="upImageRequired" runat="server" ControlToValidate="upImage" ErrorMessage="请选择要上传的图片" Display="Dynamic" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="upImageType" runat="server" ControlToValidate="upImage" ValidationExpression="^.*\.([jJ][pP][eE]?[gG]|[gG][iI][fF]|[pP][nN][gG]|[bB][mM][pP])$" ErrorMessage="只能上传jpg、gif、png、bmp格式的图片" Display="Dynamic" EnableClientScript="false" /></div>
<div>支持jpg、gif、png、bmp格式，图片将被裁剪为82×82像素。</div>
<asp:Button ID="upbtn" runat="server" Text="上传头像" OnClick="upbtn_Click" />
</asp:Content>
