namespace Symevik.WebSite.manager.member
{
    public partial class edit_prepaid
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox cardnametb;
        protected global::System.Web.UI.WebControls.FileUpload coverImgUp;
        protected global::System.Web.UI.WebControls.Image coverImg;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::Symevik.Control.TextBox parvaluetb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow abc;
        protected global::System.Web.UI.WebControls.CheckBoxList othercb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
