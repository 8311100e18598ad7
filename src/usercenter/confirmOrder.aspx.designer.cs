namespace Symevik.WebSite.usercenter
{
    public partial class confirmOrder
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.Button confirmBtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.Control.Button confirm2;
        protected global::System.Web.UI.WebControls.View View3;
        protected global::System.Web.UI.WebControls.RadioButtonList appraiseCb;
        protected global::Symevik.Control.TextBox msgtb;
        protected global::Symevik.Control.Button addappraiseBtn;
        protected global::System.Web.UI.WebControls.View View4;
        protected global::System.Web.UI.WebControls.Literal appInfo;
        protected global::Symevik.Control.Button backbtn;
    }
}
