namespace Symevik.WebSite.manager.payment
{
    public partial class edit_payment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox paymentnametb;
        protected global::System.Web.UI.WebControls.DropDownList gatewaydpl;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Literal payImg;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow merchantcodeTR;
        protected global::Symevik.Control.TextBox MerchantCodetb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow EmailTR;
        protected global::Symevik.Control.TextBox Emailtb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow SecretKeyTR;
        protected global::Symevik.Control.TextBox SecretKeytb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow secondKeyTr;
        protected global::Symevik.Control.TextBox secondKeytb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow PartnerTR;
        protected global::Symevik.Control.TextBox Partnertb;
        protected global::Symevik.Control.TextBox chargetb;
        protected global::System.Web.UI.WebControls.CheckBox ispercentcb;
        protected global::FredCK.FCKeditorV2.FCKeditor desctb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
