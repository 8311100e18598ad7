namespace Symevik.WebSite.manager.templates
{
    public partial class admin_printTemplates
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView dataView;
        protected global::Symevik.Control.Button addindexbtn;
    }
}
