namespace Symevik.WebSite.manager.advert
{
    public partial class admin_focus_code
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
