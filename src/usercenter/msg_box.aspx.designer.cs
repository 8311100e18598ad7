namespace Symevik.WebSite.usercenter
{
    public partial class msg_box
    {
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::Symevik.Control.Pager Pager1;
        protected global::System.Web.UI.WebControls.Button delBtn;
    }
}
