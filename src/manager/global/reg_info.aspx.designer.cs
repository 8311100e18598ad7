namespace Symevik.WebSite.manager.global
{
    public partial class reg_info
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label domainL;
        protected global::Symevik.Control.TextBox registeFortb;
        protected global::Symevik.Control.TextBox registekeytb;
        protected global::Symevik.Control.Button createbtn;
        protected global::Symevik.Control.TextBox sntb;
        protected global::Symevik.Control.Button setbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
