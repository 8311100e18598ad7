namespace Symevik.WebSite
{
    public partial class order_track
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
