namespace Symevik.WebSite.usercenter
{
    public partial class ask_detail
    {
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label titleL;
        protected global::System.Web.UI.WebControls.Literal msgL;
        protected global::System.Web.UI.WebControls.Repeater answerRp;
        protected global::System.Web.UI.WebControls.Label replyType;
        protected global::Symevik.Control.TextBox msgtb;
        protected global::System.Web.UI.WebControls.Button addbtn;
        protected global::System.Web.UI.WebControls.Button backbtn;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::Symevik.WebSite.include.control.OperateControl OperateControl1;
    }
}
