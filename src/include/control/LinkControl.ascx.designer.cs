namespace Symevik.WebSite.include.control
{
    public partial class LinkControl
    {
        protected System.Web.UI.WebControls.Repeater linkRp;
    }
}
