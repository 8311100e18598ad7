namespace Symevik.WebSite.usercenter
{
    public partial class bulletin
    {
        protected global::Symevik.WebSite.include.control.ArticleListControl2 ArticleListControl21;
    }
}
