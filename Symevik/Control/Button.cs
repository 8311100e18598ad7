namespace Symevik.Control
{
    /// <summary>The site's button: a plain Web Forms button (postback, Click, CommandName, validation).</summary>
    public class Button : System.Web.UI.WebControls.Button
    {
    }
}
