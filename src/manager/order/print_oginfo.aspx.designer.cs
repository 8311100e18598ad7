namespace Symevik.WebSite.manager.order
{
    public partial class print_oginfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
