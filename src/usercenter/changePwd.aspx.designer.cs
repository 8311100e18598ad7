namespace Symevik.WebSite.usercenter
{
    public partial class changePwd
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox oldpwdtb;
        protected global::Symevik.Control.TextBox newpwdtb;
        protected global::Symevik.Control.TextBox confirmpwdtb;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Button changebtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
