namespace Symevik.WebSite.manager.order
{
    public partial class order_batch_shipping
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox starttb;
        protected global::Symevik.Control.TextBox endtb;
        protected global::System.Web.UI.WebControls.RadioButtonList payStatuscb;
        protected global::System.Web.UI.WebControls.CheckBoxList othercb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
