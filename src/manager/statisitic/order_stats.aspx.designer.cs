namespace Symevik.WebSite.manager.statisitic
{
    public partial class order_stats
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LinkButton createExcelbtn;
        protected global::Symevik.Control.TextBox starttimetb;
        protected global::Symevik.Control.TextBox endtimetb;
        protected global::Symevik.Control.Button searchbtn;
    }
}
