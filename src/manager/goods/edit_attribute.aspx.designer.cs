namespace Symevik.WebSite.manager.goods
{
    public partial class edit_attribute
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::Symevik.Control.DropDownList typeiddpl;
        protected global::Symevik.Control.DropDownList groupiddpl;
        protected global::Symevik.Control.TextBox attrNametb;
        protected global::System.Web.UI.WebControls.RadioButtonList InputTypecb;
        protected global::System.Web.UI.WebControls.DropDownList formatTypedpl;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow valueTR;
        protected global::Symevik.Control.TextBox AttrValuetb;
        protected global::System.Web.UI.WebControls.RadioButtonList SearchIscb;
        protected global::System.Web.UI.WebControls.RadioButtonList IsLinkedcb;
        protected global::System.Web.UI.WebControls.RadioButtonList AttrTypecb;
        protected global::Symevik.Control.TextBox sortidtb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
