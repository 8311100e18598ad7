namespace Symevik.WebSite.usercenter
{
    public partial class upload_avatar
    {
        protected global::System.Web.UI.WebControls.Image avatarImage;

        protected global::System.Web.UI.WebControls.FileUpload upImage;

        protected global::System.Web.UI.WebControls.Button upbtn;
    }
}
