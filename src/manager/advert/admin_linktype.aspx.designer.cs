namespace Symevik.WebSite.manager.advert
{
    public partial class admin_linktype
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
