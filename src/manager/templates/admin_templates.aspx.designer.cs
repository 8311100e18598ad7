namespace Symevik.WebSite.manager.templates
{
    public partial class admin_templates
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView dataView;
    }
}
