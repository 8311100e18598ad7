namespace Symevik.WebSite.usercenter
{
    public partial class buy_prepaid
    {
        protected global::System.Web.UI.WebControls.GridView cgv;
    }
}
