namespace Symevik.WebSite.include.control
{
    public partial class TabListCtrl
    {
        protected System.Web.UI.WebControls.Repeater imgYhRp;
        protected System.Web.UI.WebControls.Repeater yhRp;
        protected System.Web.UI.WebControls.Repeater discountRp;
    }
}
