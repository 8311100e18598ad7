namespace Symevik.WebSite.manager.order
{
    public partial class admin_order
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Symevik.Control.TextBox ordernotb;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::Symevik.Control.DropDownList paystatusdpl;
        protected global::Symevik.Control.DropDownList shippingeddpl;
        protected global::Symevik.Control.DropDownList statusdpl;
        protected global::Symevik.Control.DropDownList printStatusdpl;
        protected global::Symevik.Control.DropDownList shippingdpl;
        protected global::Symevik.Control.TextBox usernametb;
        protected global::Symevik.Control.TextBox storageNotb;
        protected global::Symevik.Control.TextBox starttb;
        protected global::Symevik.Control.TextBox endtb;
        protected global::Symevik.Control.TextBox shipTotb;
        protected global::Symevik.Control.TextBox deliveryNotb;
        protected global::Symevik.Control.Button searchbtn;
        protected global::Symevik.Control.Button allbtn;
        protected global::System.Web.UI.WebControls.GridView cgv;
        protected global::System.Web.UI.WebControls.HiddenField idstb;
        protected global::Symevik.Control.Pager Pager1;
        protected global::System.Web.UI.WebControls.CheckBoxList othercb;
        protected global::Symevik.Control.Button sendbtn;
        protected global::Symevik.Control.Button exportbtn;
        protected global::Symevik.Control.Button delbtn;
    }
}
