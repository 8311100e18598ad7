namespace Symevik.WebSite.manager.templates
{
    public partial class edit_template
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox filenametb;
        protected global::System.Web.UI.WebControls.CustomValidator fileNameValidator;
        protected global::System.Web.UI.WebControls.ListBox tag;
        protected global::System.Web.UI.WebControls.ListBox @var;
        protected global::System.Web.UI.WebControls.TextBox templatecnttb;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator cntRequire;
        protected global::Symevik.Control.Button setbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
