namespace Symevik.WebSite.include.control
{
    public partial class SideNavControl
    {
        protected ArticleListControl ArticleListControl2;
        protected ArticleListControl ArticleListControl1;
    }
}
