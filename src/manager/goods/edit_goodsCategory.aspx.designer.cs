namespace Symevik.WebSite.manager.goods
{
    public partial class edit_goodsCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList catelistdpl;
        protected global::Symevik.Control.TextBox categoryNametb;
        protected global::Symevik.Control.TextBox channellogotb;
        protected global::Symevik.Control.TextBox shortNametb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.DropDownList goodsTypedpl;
        protected global::Symevik.Control.TextBox staticpathtb;
        protected global::Symevik.Control.TextBox Linkurltb;
        protected global::System.Web.UI.WebControls.CheckBox displayallcb;
        protected global::System.Web.UI.WebControls.CheckBoxList displaycb;
        protected global::Symevik.Control.TextBox metakeytb;
        protected global::Symevik.Control.TextBox metadesctb;
        protected global::Symevik.Control.TextBox pagesizetb;
        protected global::System.Web.UI.WebControls.CheckBox cntnewwincb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
