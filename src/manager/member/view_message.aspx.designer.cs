namespace Symevik.WebSite.manager.member
{
    public partial class view_message
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label usernameL;
        protected global::System.Web.UI.WebControls.Label titleL;
        protected global::System.Web.UI.WebControls.Label msgL;
        protected global::System.Web.UI.WebControls.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
