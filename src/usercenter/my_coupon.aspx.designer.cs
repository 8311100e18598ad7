namespace Symevik.WebSite.usercenter
{
    public partial class my_coupon
    {
        protected global::System.Web.UI.WebControls.GridView cgv;

        protected global::Symevik.Control.Pager Pager1;
    }
}
