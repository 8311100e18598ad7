namespace Symevik.WebSite.manager.coupon
{
    public partial class edit_usercoupon
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.DropDownList coupondpl;
        protected global::System.Web.UI.WebControls.CustomValidator couponValidator;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.RadioButton usercb;
        protected global::Symevik.Control.TextBox owneridtb;
        protected global::System.Web.UI.WebControls.HiddenField userIdtb;
        protected global::System.Web.UI.WebControls.Literal chooseUser;
        protected global::System.Web.UI.WebControls.RadioButton rolecb;
        protected global::System.Web.UI.WebControls.DropDownList roledpl;
        protected global::System.Web.UI.WebControls.CustomValidator roleValidator;
        protected global::Symevik.Control.TextBox numbertb;
        protected global::Symevik.Control.TextBox daystb;
        protected global::Symevik.Control.TextBox descriptiontb;
        protected global::Symevik.Control.Button addbtn;
        protected global::Symevik.Control.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.manager.inc.OperateInfo OperateInfo1;
    }
}
