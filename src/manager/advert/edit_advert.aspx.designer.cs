namespace Symevik.WebSite.manager.advert
{
    public partial class edit_advert
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
