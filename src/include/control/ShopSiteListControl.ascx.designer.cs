namespace Symevik.WebSite.include.control
{
    public partial class ShopSiteListControl
    {
        protected System.Web.UI.WebControls.Repeater siteRp;
    }
}
