namespace Symevik.WebSite.usercenter
{
    public partial class addService
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;

        protected global::System.Web.UI.WebControls.View View1;

        protected global::System.Web.UI.WebControls.DropDownList warehousedpl;

        protected global::System.Web.UI.WebControls.CustomValidator storageVL;

        protected global::System.Web.UI.WebControls.HiddenField goodsIdstb;

        protected global::Symevik.Control.TextBox teltb;

        protected global::System.Web.UI.WebControls.RadioButtonList serviceListcb;

        protected global::Symevik.Control.TextBox AttributeL;

        protected global::System.Web.UI.WebControls.Button addbtn;

        protected global::System.Web.UI.WebControls.View View2;

        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
