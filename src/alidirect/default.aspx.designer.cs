namespace Symevik.WebSite.alidirect
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText aliorder;

        protected global::System.Web.UI.HtmlControls.HtmlInputText alimoney;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea alibody;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden orderIdtb;

        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
