namespace Symevik.WebSite.alidirect
{
    public partial class alipayto
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lbOut_trade_no;

        protected global::System.Web.UI.WebControls.Label lbTotal_fee;

        protected global::System.Web.UI.WebControls.Label lbButton;
    }
}
