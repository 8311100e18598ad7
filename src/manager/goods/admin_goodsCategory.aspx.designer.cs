namespace Symevik.WebSite.manager.goods
{
    public partial class admin_goodsCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
