namespace Symevik.WebSite.usercenter
{
    public partial class edit_address
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox addressNametb;
        protected global::Symevik.Control.TextBox shiptotb;
        protected global::Symevik.Control.TextBox teltb;
        protected global::Symevik.Control.TextBox mobiletb;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Symevik.Control.DropDownList countrydpl;
        protected global::Symevik.Control.DropDownList provincedpl;
        protected global::Symevik.Control.DropDownList citydpl;
        protected global::Symevik.Control.TextBox addresstb;
        protected global::Symevik.Control.TextBox zipcodetb;
        protected global::Symevik.Control.TextBox remarktb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow upcardTr;
        protected global::System.Web.UI.WebControls.CheckBox upcardcb;
        protected global::Symevik.Control.TextBox idnotb;
        protected global::System.Web.UI.WebControls.FileUpload idPositiveUp;
        protected global::System.Web.UI.WebControls.Image idImage;
        protected global::System.Web.UI.WebControls.FileUpload idObverseUp;
        protected global::System.Web.UI.WebControls.Image idoImg;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow isCompanyTr;
        protected global::System.Web.UI.WebControls.CheckBox isCompanycb;
        protected global::Symevik.Control.TextBox companytb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow uplinTr;
        protected global::System.Web.UI.WebControls.FileUpload licenseUp;
        protected global::System.Web.UI.WebControls.Image licenseImg;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
