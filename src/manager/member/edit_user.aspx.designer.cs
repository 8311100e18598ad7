namespace Symevik.WebSite.manager.member
{
    public partial class edit_user
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox usernametb;
        protected global::Symevik.Control.TextBox storageNotb;
        protected global::Symevik.Control.TextBox codoNotb;
        protected global::System.Web.UI.WebControls.Label userMoneyL;
        protected global::Symevik.Control.TextBox passwordtb;
        protected global::Symevik.Control.TextBox passwordtb0;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::Symevik.Control.TextBox emailtb;
        protected global::System.Web.UI.WebControls.CheckBox NewsLetterlcb;
        protected global::Symevik.Control.TextBox asktb;
        protected global::Symevik.Control.TextBox ansowertb;
        protected global::Symevik.Control.TextBox scoretb;
        protected global::Symevik.Control.TextBox qqtb;
        protected global::Symevik.Control.TextBox icqtb;
        protected global::Symevik.Control.TextBox alipaytb;
        protected global::Symevik.Control.TextBox alipayHoldertb;
        protected global::Symevik.Control.TextBox weixintb;
        protected global::Symevik.Control.TextBox msntb;
        protected global::Symevik.Control.DropDownList rolelist;
        protected global::System.Web.UI.WebControls.RadioButtonList typeidcb;
        protected global::System.Web.UI.WebControls.Label referencerL;
        protected global::System.Web.UI.WebControls.HiddenField referencer;
        protected global::Symevik.Control.Button setbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
