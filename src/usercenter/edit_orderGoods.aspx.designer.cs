namespace Symevik.WebSite.usercenter
{
    public partial class edit_orderGoods
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label titleL;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::Symevik.Control.TextBox quantitytb;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::Symevik.Control.TextBox attributetb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.HiddenField NeedPaytb;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
