namespace Symevik.WebSite.manager.shipping
{
    public partial class edit_delivery
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox orderNotb;
        protected global::System.Web.UI.WebControls.HiddenField orderIdtb;
        protected global::System.Web.UI.WebControls.Literal chooseOrder;
        protected global::Symevik.Control.TextBox userNametb;
        protected global::System.Web.UI.WebControls.HiddenField userIdtb;
        protected global::System.Web.UI.WebControls.Literal chooseUser;
        protected global::System.Web.UI.WebControls.DropDownList shippingNamedpl;
        protected global::Symevik.Control.TextBox deliverynotb;
        protected global::Symevik.Control.TextBox shiptotb;
        protected global::Symevik.Control.TextBox idCardtb;
        protected global::System.Web.UI.WebControls.FileUpload idPositiveUp;
        protected global::System.Web.UI.WebControls.Image idImage;
        protected global::System.Web.UI.WebControls.FileUpload idObverseUp;
        protected global::System.Web.UI.WebControls.Image idoImg;
        protected global::Symevik.Control.TextBox companytb;
        protected global::System.Web.UI.WebControls.FileUpload licenseUp;
        protected global::System.Web.UI.WebControls.Image licenseImg;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Symevik.Control.DropDownList countrydpl;
        protected global::Symevik.Control.DropDownList provincedpl;
        protected global::Symevik.Control.DropDownList citydpl;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::Symevik.Control.TextBox emailtb;
        protected global::Symevik.Control.TextBox teltb;
        protected global::Symevik.Control.TextBox mobiletb;
        protected global::Symevik.Control.TextBox insureFeetb;
        protected global::Symevik.Control.TextBox shippingFeetb;
        protected global::System.Web.UI.WebControls.RadioButtonList statuscb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
