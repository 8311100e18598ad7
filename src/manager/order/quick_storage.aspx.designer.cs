namespace Symevik.WebSite.manager.order
{
    public partial class quick_storage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox shippingOrdertb;
        protected global::Symevik.Control.TextBox codeNotb;
        protected global::Symevik.Control.TextBox storageNotb;
        protected global::Symevik.Control.TextBox weighttb;
        protected global::System.Web.UI.WebControls.RadioButtonList enumIddpl;
        protected global::Symevik.Control.TextBox locationtb;
        protected global::Symevik.Control.TextBox lengthtb;
        protected global::Symevik.Control.TextBox widthtb;
        protected global::Symevik.Control.TextBox heighttb;
        protected global::System.Web.UI.WebControls.CheckBox isproblemcb;
        protected global::Symevik.Control.TextBox Remarktb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
