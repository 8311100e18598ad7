namespace Symevik.WebSite.manager.global
{
    public partial class edit_partner
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox partnernametb;
        protected global::Symevik.Control.TextBox partnercodetb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.TextBox actionurltb;
        protected global::System.Web.UI.WebControls.RadioButtonList methodcb;
        protected global::Symevik.Control.TextBox paramlisttb;
        protected global::System.Web.UI.WebControls.RadioButtonList encodingcb;
        protected global::Symevik.Control.TextBox fromwheretb;
        protected global::Symevik.Control.TextBox towheretb;
        protected global::Symevik.Control.TextBox quantitytb;
        protected global::Symevik.Control.TextBox statustb;
        protected global::Symevik.Control.TextBox deliverytb;
        protected global::Symevik.Control.TextBox signedtb;
        protected global::Symevik.Control.TextBox itemlisttb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
