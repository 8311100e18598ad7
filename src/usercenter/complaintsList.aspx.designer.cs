namespace Symevik.WebSite.usercenter
{
    public partial class complaintsList
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.GridView dataView;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox ordergoodsnotb;
        protected global::Symevik.Control.TextBox ordernotb;
        protected global::Symevik.Control.TextBox shippingnotb;
        protected global::Symevik.Control.TextBox messagetb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
