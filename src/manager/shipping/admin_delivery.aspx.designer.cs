namespace Symevik.WebSite.manager.shipping
{
    public partial class admin_delivery
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList shippingdpl;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::Symevik.Control.DropDownList paystatusdpl;
        protected global::Symevik.Control.DropDownList statusdpl;
        protected global::Symevik.Control.TextBox useridtb;
        protected global::Symevik.Control.TextBox starttb;
        protected global::Symevik.Control.TextBox endtb;
        protected global::Symevik.Control.Button searchbtn;
        protected global::Symevik.Control.Button allbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::System.Web.UI.WebControls.HiddenField idstb;
        protected global::Symevik.Control.Pager Pager1;
        protected global::Symevik.Control.Button sendbtn;
        protected global::Symevik.Control.Button exportbtn;
        protected global::Symevik.Control.Button delbtn;
    }
}
