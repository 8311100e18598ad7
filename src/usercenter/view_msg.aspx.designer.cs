namespace Symevik.WebSite.usercenter
{
    public partial class view_msg
    {
        protected global::System.Web.UI.WebControls.Label fromL;

        protected global::System.Web.UI.WebControls.Label subjectL;

        protected global::System.Web.UI.WebControls.Label msgL;

        protected global::System.Web.UI.WebControls.Button backbtn;
    }
}
