namespace Symevik.WebSite.manager.member
{
    public partial class send_message
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label usernametb;
        protected global::Symevik.Control.TextBox inputNametb;
        protected global::Symevik.Control.TextBox subjecttb;
        protected global::Symevik.Control.TextBox msgtb;
        protected global::System.Web.UI.WebControls.Button setbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
