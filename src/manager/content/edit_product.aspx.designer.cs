namespace Symevik.WebSite.manager.content
{
    public partial class edit_product
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList catedpl;
        protected global::System.Web.UI.WebControls.HiddenField addusertb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox productNotb;
        protected global::System.Web.UI.WebControls.CheckBoxList attrcb;
        protected global::System.Web.UI.WebControls.DropDownList ratedpl;
        protected global::System.Web.UI.WebControls.Panel introDiv;
        protected global::Symevik.Control.TextBox introtb;
        protected global::Symevik.Control.TextBox titleimage;
        protected global::Symevik.Control.TextBox pricetb;
        protected global::Symevik.Control.TextBox Storagetb;
        protected global::Symevik.Control.TextBox feighttb;
        protected global::Symevik.Control.TextBox metakeytb;
        protected global::Symevik.Control.TextBox metadesctb;
        protected global::Symevik.Control.TextBox extlink;
        protected global::Symevik.Control.TextBox productnametb;
        protected global::Symevik.Control.TextBox itemlinktb;
        protected global::FredCK.FCKeditorV2.FCKeditor contenttb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.TextBox tag;
        protected global::Symevik.Control.TextBox Dealertb;
        protected global::Symevik.Control.TextBox ratelinktb;
        protected global::Symevik.Control.TextBox sourceweb;
        protected global::System.Web.UI.WebControls.DropDownList sourcedpl;
        protected global::Symevik.Control.TextBox sourceurl;
        protected global::System.Web.UI.WebControls.DropDownList sourceurldpl;
        protected global::Symevik.Control.TextBox addtime;
        protected global::System.Web.UI.WebControls.RadioButtonList statuscb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
