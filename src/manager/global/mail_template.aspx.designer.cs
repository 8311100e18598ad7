namespace Symevik.WebSite.manager.global
{
    public partial class mail_template
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
    }
}
