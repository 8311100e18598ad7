namespace Symevik.WebSite.paypal
{
    public partial class cancelreturn
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
