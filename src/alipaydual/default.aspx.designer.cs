namespace Symevik.WebSite.alipaydual
{
    public partial class _default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::Symevik.Control.TextBox TxtSubject;

        protected global::Symevik.Control.TextBox TxtTotal_fee;

        protected global::Symevik.Control.TextBox TxtBody;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden orderIdtb;

        protected global::System.Web.UI.WebControls.ImageButton BtnAlipay;

        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
