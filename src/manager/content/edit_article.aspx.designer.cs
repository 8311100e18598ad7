namespace Symevik.WebSite.manager.content
{
    public partial class edit_article
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList catedpl;
        protected global::Symevik.Control.TextBox titletb;
        protected global::System.Web.UI.WebControls.CheckBoxList attrcb;
        protected global::Symevik.Control.TextBox titleimage;
        protected global::Symevik.Control.TextBox metakeytb;
        protected global::Symevik.Control.TextBox metadesctb;
        protected global::Symevik.Control.TextBox extlink;
        protected global::System.Web.UI.WebControls.TextBox subtitle;
        protected global::System.Web.UI.WebControls.Label curpage;
        protected global::System.Web.UI.WebControls.Button prevbtn;
        protected global::System.Web.UI.WebControls.DropDownList pagelist;
        protected global::System.Web.UI.WebControls.Button nextbtn;
        protected global::System.Web.UI.WebControls.Button Insertpage;
        protected global::System.Web.UI.WebControls.Button Delpage;
        protected global::System.Web.UI.WebControls.Button Clearbtn;
        protected global::FredCK.FCKeditorV2.FCKeditor contenttb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.TextBox tag;
        protected global::Symevik.Control.TextBox author;
        protected global::System.Web.UI.WebControls.DropDownList chooseauthor;
        protected global::Symevik.Control.TextBox authoremailtb;
        protected global::System.Web.UI.WebControls.DropDownList authoremaildpl;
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
