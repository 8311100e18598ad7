namespace Symevik.WebSite.usercenter
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Image avatarImg;
        protected global::Symevik.WebSite.include.control.ArticleListControl2 ArticleListControl21;
    }
}
