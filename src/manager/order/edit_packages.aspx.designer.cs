namespace Symevik.WebSite.manager.order
{
    public partial class edit_packages
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox userNametb;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::Symevik.Control.TextBox realnametb;
        protected global::Symevik.Control.TextBox teltb;
        protected global::Symevik.Control.TextBox numberstb;
        protected global::Symevik.Control.TextBox besttimetb;
        protected global::System.Web.UI.WebControls.RadioButtonList statusIdcb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
