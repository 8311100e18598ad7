namespace Symevik.WebSite.usercenter
{
    public partial class addPackages
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::Symevik.Control.TextBox nametb;
        protected global::Symevik.Control.TextBox teltb;
        protected global::Symevik.Control.TextBox numbertb;
        protected global::Symevik.Control.TextBox besttimetb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
