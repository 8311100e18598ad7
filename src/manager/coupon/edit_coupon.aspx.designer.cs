namespace Symevik.WebSite.manager.coupon
{
    public partial class edit_coupon
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox couponnametb;
        protected global::Symevik.Control.TextBox messagetb;
        protected global::Symevik.Control.TextBox couponvaluetb;
        protected global::Symevik.Control.TextBox rebatepointstb;
        protected global::Symevik.Control.TextBox daystb;
        protected global::Symevik.Control.TextBox minamounttb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow abc;
        protected global::Symevik.Control.TextBox maxamounttb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
