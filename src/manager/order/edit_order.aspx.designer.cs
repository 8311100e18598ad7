namespace Symevik.WebSite.manager.order
{
    public partial class edit_order
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
