namespace Symevik.WebSite.usercenter
{
    public partial class User
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Symevik.WebSite.include.control.AparentControl1 AparentControl11;

        protected global::Symevik.WebSite.include.control.HeaderControl HeaderControl1;

        protected global::Symevik.WebSite.include.control.UserSideMenu UserSideMenu1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder TopNav;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainHolder;

        protected global::Symevik.WebSite.include.control.FooterControl FooterControl1;
    }
}
