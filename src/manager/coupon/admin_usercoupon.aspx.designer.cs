namespace Symevik.WebSite.manager.coupon
{
    public partial class admin_usercoupon
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.Control.TextBox owertb;
        protected global::Symevik.Control.TextBox usertb;
        protected global::Symevik.Control.DropDownList coupondpl;
        protected global::Symevik.Control.TextBox sntb;
        protected global::Symevik.Control.DropDownList statusdpl;
        protected global::Symevik.Control.Button searchbtn;
        protected global::Symevik.Control.Button allbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
    }
}
