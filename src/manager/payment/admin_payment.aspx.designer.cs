namespace Symevik.WebSite.manager.payment
{
    public partial class admin_payment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.Button delbtn;
    }
}
