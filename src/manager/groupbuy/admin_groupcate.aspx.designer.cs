namespace Symevik.WebSite.manager.groupbuy
{
    public partial class admin_groupcate
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
