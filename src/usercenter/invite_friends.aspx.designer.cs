namespace Symevik.WebSite.usercenter
{
    public partial class invite_friends
    {
        protected global::Symevik.Control.TextBox referLinktb;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
    }
}
