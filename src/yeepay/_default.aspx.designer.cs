namespace Symevik.WebSite.yeepay
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText p3_Amt;

        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
