namespace Symevik.WebSite.manager.content
{
    public partial class edit_qqservice
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::FredCK.FCKeditorV2.FCKeditor contenttb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
