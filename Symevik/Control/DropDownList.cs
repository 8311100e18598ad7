namespace Symevik.Control
{
    /// <summary>The site's drop-down list: a plain Web Forms drop-down (items, SelectedValue, AutoPostBack).</summary>
    public class DropDownList : System.Web.UI.WebControls.DropDownList
    {
    }
}
