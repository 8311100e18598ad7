namespace Symevik.WebSite.manager.advert
{
    public partial class edit_focus
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.DropDownList categorydpl;
        protected global::Symevik.Control.DropDownList citydpl;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow txtTR;
        protected global::Symevik.Control.TextBox titletb;
        protected global::System.Web.UI.WebControls.HiddenField thumbtb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow logoTR;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NeedImg;
        protected global::System.Web.UI.WebControls.HiddenField OldImg;
        protected global::System.Web.UI.WebControls.Literal HitInfo;
        protected global::Symevik.Control.TextBox linkurltb;
        protected global::Symevik.Control.TextBox desctb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
