namespace Symevik.WebSite.manager.content
{
    public partial class edit_promotion
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList catedpl;
        protected global::System.Web.UI.WebControls.HiddenField addusertb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::System.Web.UI.WebControls.CheckBoxList attrcb;
        protected global::Symevik.Control.TextBox titleimage;
        protected global::Symevik.Control.TextBox metakeytb;
        protected global::Symevik.Control.TextBox metadesctb;
        protected global::Symevik.Control.TextBox extlink;
        protected global::FredCK.FCKeditorV2.FCKeditor contenttb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.TextBox tag;
        protected global::Symevik.Control.TextBox sitetb;
        protected global::System.Web.UI.WebControls.DropDownList sitedpl;
        protected global::Symevik.Control.TextBox sitelinktb;
        protected global::Symevik.Control.TextBox starttb;
        protected global::Symevik.Control.TextBox endtb;
        protected global::Symevik.Control.TextBox addtime;
        protected global::System.Web.UI.WebControls.RadioButtonList statuscb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
