namespace Symevik.WebSite.manager.goods
{
    public partial class admin_gcategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
