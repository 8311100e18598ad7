namespace Symevik.WebSite.manager.shipping
{
    public partial class admin_areagroup
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Button delbtn;
    }
}
