namespace Symevik.WebSite.usercenter
{
    public partial class edit_creditCard
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList cardtypedpl;
        protected global::Symevik.Control.TextBox cardholdertb;
        protected global::Symevik.Control.TextBox cardNotb;
        protected global::Symevik.Control.TextBox cvvtb;
        protected global::Symevik.Control.TextBox expirationDatetb;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Symevik.Control.DropDownList countrydpl;
        protected global::Symevik.Control.DropDownList provincedpl;
        protected global::Symevik.Control.DropDownList citydpl;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::System.Web.UI.WebControls.CheckBox isdefaultcb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
