namespace Symevik.Control
{
    /// <summary>
    /// A Web Forms GridView that keeps the rows it has when it is bound with nothing to bind (no DataSource, no
    /// DataSourceID). The header and footer controls call Page.DataBind() on every request, postbacks too; a plain
    /// GridView bound that way empties itself, so the row buttons of a page that fills its grid only on the first
    /// request would be gone before their command is raised.
    /// </summary>
    public class ListGrid : System.Web.UI.WebControls.GridView
    {
        protected override void PerformSelect()
        {
            if (DataSource == null && string.IsNullOrEmpty(DataSourceID))
            {
                return;
            }
            base.PerformSelect();
        }
    }
}
