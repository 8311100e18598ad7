namespace Symevik.WebSite.manager.global
{
    public partial class edit_category
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField ViewPermtb;
        protected global::System.Web.UI.WebControls.HiddenField PostPermtb;
        protected global::System.Web.UI.WebControls.HiddenField ReplyPermtb;
        protected global::System.Web.UI.WebControls.HiddenField NeedCheckPermtb;
        protected global::System.Web.UI.WebControls.HiddenField EditPermtb;
        protected global::System.Web.UI.WebControls.HiddenField AutoNeedCheckPermtb;
        protected global::System.Web.UI.WebControls.HiddenField ReplyNeedChecktb;
        protected global::System.Web.UI.WebControls.HiddenField adminViewtb;
        protected global::System.Web.UI.WebControls.HiddenField adminAddtb;
        protected global::System.Web.UI.WebControls.HiddenField adminEdittb;
        protected global::System.Web.UI.WebControls.HiddenField adminChecktb;
        protected global::System.Web.UI.WebControls.HiddenField adminSorttb;
        protected global::System.Web.UI.WebControls.HiddenField adminDeltb;
        protected global::System.Web.UI.WebControls.HiddenField adminManagertb;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList catelistdpl;
        protected global::System.Web.UI.WebControls.RadioButtonList categoryTypeiddpl;
        protected global::System.Web.UI.WebControls.RadioButtonList allowPostcb;
        protected global::Symevik.Control.TextBox categoryNametb;
        protected global::System.Web.UI.WebControls.CheckBox Enablecb;
        protected global::Symevik.Control.TextBox channellogotb;
        protected global::Symevik.Control.TextBox shortNametb;
        protected global::Symevik.Control.TextBox titletb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.DropDownList cntModeldpl;
        protected global::Symevik.Control.TextBox staticpathtb;
        protected global::Symevik.Control.TextBox Linkurltb;
        protected global::System.Web.UI.WebControls.CheckBox displayallcb;
        protected global::System.Web.UI.WebControls.CheckBoxList displaycb;
        protected global::Symevik.Control.TextBox metakeytb;
        protected global::Symevik.Control.TextBox metadesctb;
        protected global::Symevik.Control.TextBox pagesizetb;
        protected global::System.Web.UI.WebControls.CheckBox cntnewwincb;
        protected global::Symevik.Control.DropDownList liststyedpl;
        protected global::FredCK.FCKeditorV2.FCKeditor topadtb;
        protected global::FredCK.FCKeditorV2.FCKeditor sideadtb;
        protected global::FredCK.FCKeditorV2.FCKeditor bottomadtb;
        protected global::FredCK.FCKeditorV2.FCKeditor beforeadtb;
        protected global::FredCK.FCKeditorV2.FCKeditor afteradtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntTopAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntBottomAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntSideAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntBeforeAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntAfterAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor CntAdtb;
        protected global::FredCK.FCKeditorV2.FCKeditor messagetb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
