using System;
using System.Globalization;
using System.Web.UI;

namespace Symevik.Control
{
    /// <summary>
    /// A text box that validates itself on the server: CanBeNull = "必填" makes it required,
    /// MinimumValue makes a filled-in value a number no smaller than it. It joins the page's
    /// validators, so a failed check makes Page.IsValid false and shows ErrorMessage beside the box.
    /// </summary>
    public class TextBox : System.Web.UI.WebControls.TextBox, IValidator
    {
        /// <summary>The value of CanBeNull that makes the box required.</summary>
        public const string Required = "必填";

        private bool isValid = true;
        private string errorText = string.Empty;

        /// <summary>"必填" (required) or "可为空" / "" (may stay empty).</summary>
        public string CanBeNull
        {
            get { return (string)ViewState["CanBeNull"] ?? string.Empty; }
            set { ViewState["CanBeNull"] = value; }
        }

        /// <summary>The smallest number a filled-in value may have; empty for no limit.</summary>
        public string MinimumValue
        {
            get { return (string)ViewState["MinimumValue"] ?? string.Empty; }
            set { ViewState["MinimumValue"] = value; }
        }

        /// <summary>Message shown when the check fails; a default one when empty.</summary>
        public string ErrorMessage
        {
            get { return (string)ViewState["ErrorMessage"] ?? string.Empty; }
            set { ViewState["ErrorMessage"] = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public void Validate()
        {
            isValid = true;
            errorText = string.Empty;
            if (!Visible || !Enabled)
            {
                return;
            }
            string value = Text == null ? string.Empty : Text.Trim();
            if (value == string.Empty)
            {
                if (CanBeNull == Required)
                {
                    isValid = false;
                    errorText = ErrorMessage != string.Empty ? ErrorMessage : "此项不能为空";
                }
                return;
            }
            if (MinimumValue != string.Empty)
            {
                decimal min, number;
                if (decimal.TryParse(MinimumValue, NumberStyles.Number, CultureInfo.CurrentCulture, out min))
                {
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number) || number < min)
                    {
                        isValid = false;
                        errorText = ErrorMessage != string.Empty ? ErrorMessage : "请输入不小于" + MinimumValue + "的数值";
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (Page != null)
            {
                Page.Validators.Add(this);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            if (Page != null)
            {
                Page.Validators.Remove(this);
            }
            base.OnUnload(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (!isValid)
            {
                writer.Write("<span class=\"validator\" style=\"color:Red;\">");
                writer.WriteEncodedText(errorText);
                writer.Write("</span>");
            }
        }
    }
}
