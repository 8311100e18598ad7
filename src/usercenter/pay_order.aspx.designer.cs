namespace Symevik.WebSite.usercenter
{
    public partial class pay_order
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label orderNoL;
        protected global::System.Web.UI.WebControls.Literal totalPriceL;
        protected global::System.Web.UI.WebControls.Label usermoneyL;
        protected global::Symevik.Control.TextBox couponSNtb;
        protected global::System.Web.UI.WebControls.HiddenField couponValuetb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow paypointTr;
        protected global::Symevik.Control.TextBox paypointstb;
        protected global::System.Web.UI.WebControls.RangeValidator payPointsRange;
        protected global::System.Web.UI.WebControls.HiddenField maxPointstb;
        protected global::System.Web.UI.WebControls.HiddenField totalPrictb;
        protected global::System.Web.UI.WebControls.HiddenField userMoneytb;
        protected global::System.Web.UI.WebControls.Button paybtn;
        protected global::System.Web.UI.WebControls.Label hintL;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
