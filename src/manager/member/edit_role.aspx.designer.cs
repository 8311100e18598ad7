namespace Symevik.WebSite.manager.member
{
    public partial class edit_role
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.TextBox rolenametb;
        protected global::Symevik.Control.TextBox desctb;
        protected global::Symevik.Control.TextBox colortb;
        protected global::Symevik.Control.TextBox roleavatartb;
        protected global::Symevik.Control.TextBox lowcredittb;
        protected global::Symevik.Control.TextBox lowgoldentb;
        protected global::System.Web.UI.WebControls.CheckBoxList msgcb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp1;
        protected global::System.Web.UI.WebControls.RadioButtonList checkremarktb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp2;
        protected global::Symevik.Control.TextBox maxlengthtb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp3;
        protected global::Symevik.Control.TextBox allowextb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp4;
        protected global::Symevik.Control.TextBox maxsizetb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp5;
        protected global::Symevik.Control.TextBox maxSpacetb;
        protected global::Symevik.Control.TextBox discounttb;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp6;
        protected global::Symevik.Control.TextBox rebatetb;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp7;
        protected global::System.Web.UI.WebControls.RadioButtonList Billingtb;
        protected global::Symevik.Control.TextBox Subtracttb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp8;
        protected global::System.Web.UI.WebControls.RadioButtonList checktypetb;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tmp9;
        protected global::System.Web.UI.WebControls.RadioButtonList allowregtb;
        protected global::Symevik.Control.Button setbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
