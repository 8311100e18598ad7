<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Symevik.WebSite.manager.global.sys_setting" %>
<%@ Register Assembly="Symevik.WebSite" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>系统设置</title></head>
<body>
<form id="form1" runat="server">
<div>webnametb: <sym:TextBox ID="webnametb" runat="server" CanBeNull="必填" /></div>
<div>logoUp: <asp:FileUpload ID="logoUp" runat="server" /></div>
<asp:Image ID="logoImg" runat="server" />
<div>weburltb: <sym:TextBox ID="weburltb" runat="server" /></div>
<div>poweredbytb: <sym:TextBox ID="poweredbytb" runat="server" /></div>
<asp:Literal ID="poweredHint" runat="server" />
<div>isurlrewritercb: <asp:CheckBox ID="isurlrewritercb" runat="server" /></div>
<div>urlextensiontb: <sym:TextBox ID="urlextensiontb" runat="server" /></div>
<div>indextitletb: <sym:TextBox ID="indextitletb" runat="server" /></div>
<div>webdesctb: <sym:TextBox ID="webdesctb" runat="server" /></div>
<div>webkeytb: <sym:TextBox ID="webkeytb" runat="server" /></div>
<div>companynametb: <sym:TextBox ID="companynametb" runat="server" /></div>
<div>connectortb: <sym:TextBox ID="connectortb" runat="server" /></div>
<div>teltb: <sym:TextBox ID="teltb" runat="server" /></div>
<div>faxtb: <sym:TextBox ID="faxtb" runat="server" /></div>
<div>mobiletb: <sym:TextBox ID="mobiletb" runat="server" /></div>
<div>emailtb: <sym:TextBox ID="emailtb" runat="server" /></div>
<div>tsemailtb: <sym:TextBox ID="tsemailtb" runat="server" /></div>
<div>ziptb: <sym:TextBox ID="ziptb" runat="server" /></div>
<div>addresstb: <sym:TextBox ID="addresstb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="copyrighttb" runat="server" />
<div>allowreg: <asp:RadioButtonList ID="allowreg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">允许注册</asp:ListItem><asp:ListItem Value="0">关闭注册</asp:ListItem></asp:RadioButtonList></div>
<div>loginTypecb: <asp:RadioButtonList ID="loginTypecb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">用户名或邮箱</asp:ListItem><asp:ListItem Value="1">用户名</asp:ListItem><asp:ListItem Value="2">邮箱</asp:ListItem></asp:RadioButtonList></div>
<div>storageNoRegulartb: <sym:TextBox ID="storageNoRegulartb" runat="server" /></div>
<div>storageRandomtb: <sym:TextBox ID="storageRandomtb" runat="server" /></div>
<div>storageFlowtb: <sym:TextBox ID="storageFlowtb" runat="server" /></div>
<div>regpointstb: <sym:TextBox ID="regpointstb" runat="server" /></div>
<div>promotionTypecb: <asp:RadioButtonList ID="promotionTypecb" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">积分</asp:ListItem><asp:ListItem Value="2">现金</asp:ListItem></asp:RadioButtonList></div>
<div>promotionValuetb: <sym:TextBox ID="promotionValuetb" runat="server" /></div>
<div>recommandedpointstb: <sym:TextBox ID="recommandedpointstb" runat="server" /></div>
<div>membercheck: <asp:RadioButtonList ID="membercheck" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">无需验证</asp:ListItem><asp:ListItem Value="1">邮箱验证</asp:ListItem><asp:ListItem Value="2">人工审核</asp:ListItem></asp:RadioButtonList></div>
<div>passwordkeytb: <sym:TextBox ID="passwordkeytb" runat="server" CanBeNull="必填" /></div>
<sym:Button ID="autokeytb" runat="server" Text="autokeytb" OnClick="autokeytb_Click" />
<div>cookieDomaintb: <sym:TextBox ID="cookieDomaintb" runat="server" /></div>
<div>timeouttb: <sym:TextBox ID="timeouttb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="agreement" runat="server" />
<FCKeditorV2:FCKeditor ID="payAgreement" runat="server" />
<div>cashtb: <sym:TextBox ID="cashtb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>addressnumbertb: <sym:TextBox ID="addressnumbertb" runat="server" /></div>
<div>orderregulartb: <sym:TextBox ID="orderregulartb" runat="server" /></div>
<div>timeformat: <sym:TextBox ID="timeformat" runat="server" /></div>
<div>flownum: <sym:TextBox ID="flownum" runat="server" /></div>
<div>processTypedpl: <asp:DropDownList ID="processTypedpl" runat="server"><asp:ListItem Value="0">人工处理</asp:ListItem><asp:ListItem Value="1">自动处理</asp:ListItem></asp:DropDownList></div>
<div>deliveryNoRegulartb: <sym:TextBox ID="deliveryNoRegulartb" runat="server" /></div>
<div>deliverydateFormattb: <sym:TextBox ID="deliverydateFormattb" runat="server" /></div>
<div>deliveryFlowtb: <sym:TextBox ID="deliveryFlowtb" runat="server" /></div>
<div>autoconfirmtb: <sym:TextBox ID="autoconfirmtb" runat="server" /></div>
<div>prePaidtb: <sym:TextBox ID="prePaidtb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>servicestb: <sym:TextBox ID="servicestb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>pointpercentb: <sym:TextBox ID="pointpercentb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>maxpointtb: <sym:TextBox ID="maxpointtb" runat="server" /></div>
<div>rounddpl: <asp:DropDownList ID="rounddpl" runat="server"><asp:ListItem Value="0.1">0.1</asp:ListItem><asp:ListItem Value="0.5">0.5</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:DropDownList></div>
<div>weightUnittb: <sym:TextBox ID="weightUnittb" runat="server" /></div>
<div>paypointstb: <sym:TextBox ID="paypointstb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>addInpointstb: <sym:TextBox ID="addInpointstb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>apprisePointstb: <sym:TextBox ID="apprisePointstb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>exchangetb: <sym:TextBox ID="exchangetb" runat="server" CanBeNull="必填" MinimumValue="0" /></div>
<div>smtphost: <sym:TextBox ID="smtphost" runat="server" /></div>
<div>smtpname: <sym:TextBox ID="smtpname" runat="server" /></div>
<div>smtpmail: <sym:TextBox ID="smtpmail" runat="server" /></div>
<div>smtppwd: <sym:TextBox ID="smtppwd" runat="server" /></div>
<div>smtpport: <sym:TextBox ID="smtpport" runat="server" /></div>
<div>smtpCheckrl: <sym:DropDownList ID="smtpCheckrl" runat="server"><asp:ListItem Value="1">需要验证</asp:ListItem><asp:ListItem Value="0">无需验证</asp:ListItem></sym:DropDownList></div>
<div>settopadcb: <asp:CheckBox ID="settopadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="topadtb" runat="server" />
<div>setsideadcb: <asp:CheckBox ID="setsideadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="sideadtb" runat="server" />
<div>setbottomadcb: <asp:CheckBox ID="setbottomadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="bottomadtb" runat="server" />
<div>setbeforeadcb: <asp:CheckBox ID="setbeforeadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="beforeadtb" runat="server" />
<div>setafteradcb: <asp:CheckBox ID="setafteradcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="afteradtb" runat="server" />
<div>setcnttopadcb: <asp:CheckBox ID="setcnttopadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntTopAdtb" runat="server" />
<div>setcntbottomadcb: <asp:CheckBox ID="setcntbottomadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntBottomAdtb" runat="server" />
<div>setcntsideadcb: <asp:CheckBox ID="setcntsideadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntSideAdtb" runat="server" />
<div>setcntbeforeadcb: <asp:CheckBox ID="setcntbeforeadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntBeforeAdtb" runat="server" />
<div>setcntafteradcb: <asp:CheckBox ID="setcntafteradcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntAfterAdtb" runat="server" />
<div>setcntadcb: <asp:CheckBox ID="setcntadcb" runat="server" /></div>
<FCKeditorV2:FCKeditor ID="CntAdtb" runat="server" />
<sym:Button ID="updatebtn" runat="server" Text="updatebtn" OnClick="updatebtn_Click" />
</form>
</body>
</html>
