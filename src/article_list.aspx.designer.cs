namespace Symevik.WebSite
{
    public partial class article_list
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Symevik.Control.Pager Pager1;
    }
}
