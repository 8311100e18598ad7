namespace Symevik.WebSite.include.control
{
    public partial class FooterControl
    {
        protected LinkControl LinkControl1;
    }
}
