// Stand-in for the FCKeditor.Net server control (FredCK.FCKeditorV2.FCKeditor), written from its callers
// in src/manager, which only set and read Value (the markup may also give BasePath, ToolbarSet, Width
// and Height). It renders a plain <textarea> named after the control's UniqueID and reads the posted text
// back on postback, so the edited HTML reaches Value. Pages that post HTML need ValidateRequest="false".
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    [DefaultProperty("Value")]
    [ValidationProperty("Value")]
    [ToolboxData("<{0}:FCKeditor runat=server></{0}:FCKeditor>")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        /// <summary>The edited HTML.</summary>
        [DefaultValue("")]
        public string Value
        {
            get { return (string)ViewState["Value"] ?? string.Empty; }
            set { ViewState["Value"] = value; }
        }

        /// <summary>Folder of the editor's client files; given to the textarea as data-basepath.</summary>
        [DefaultValue("/fckeditor/")]
        public string BasePath
        {
            get { return (string)ViewState["BasePath"] ?? "/fckeditor/"; }
            set { ViewState["BasePath"] = value; }
        }

        /// <summary>Name of the toolbar set; given to the textarea as data-toolbar.</summary>
        [DefaultValue("Default")]
        public string ToolbarSet
        {
            get { return (string)ViewState["ToolbarSet"] ?? "Default"; }
            set { ViewState["ToolbarSet"] = value; }
        }

        public Unit Width
        {
            get { return ViewState["Width"] == null ? Unit.Percentage(100) : (Unit)ViewState["Width"]; }
            set { ViewState["Width"] = value; }
        }

        public Unit Height
        {
            get { return ViewState["Height"] == null ? Unit.Pixel(200) : (Unit)ViewState["Height"]; }
            set { ViewState["Height"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "4");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "40");
            writer.AddAttribute("data-basepath", BasePath);
            writer.AddAttribute("data-toolbar", ToolbarSet);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            // A leading newline keeps browsers from dropping the value's own first line break.
            writer.Write("\r\n");
            writer.Write(HttpUtility.HtmlEncode(Value));
            writer.RenderEndTag();
        }

        /// <summary>Takes the posted text of the textarea as the new Value.</summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted != null && posted != Value)
            {
                Value = posted;
                return true;
            }
            return false;
        }

        /// <summary>The editor raises no change event.</summary>
        public void RaisePostDataChangedEvent()
        {
        }
    }
}
