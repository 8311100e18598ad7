namespace Symevik.WebSite.manager.global
{
    public partial class edit_class
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow ttt;
        protected global::System.Web.UI.WebControls.DropDownList classdpl;
        protected global::Symevik.Control.TextBox classnametb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow bb;
        protected global::System.Web.UI.WebControls.Image logo;
        protected global::System.Web.UI.WebControls.FileUpload logoUp;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
