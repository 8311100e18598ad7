/*
 * Returns a PNG verification-code image instead of HTML. Each request creates a new five-character
 * code with VerifyCode, stores its upper-case form in Session["CheckCode"], draws the original
 * code with noise onto a bitmap and writes the PNG bytes as the whole response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Symevik.Common;

namespace Symevik.WebSite.manager.inc
{
    public class check_code : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            VerifyCode vc = new VerifyCode();
            vc.BackgroundColor = Color.FromArgb(255, 253, 254);
            vc.Chaos = true;
            vc.FontSize = 13;
            vc.Padding = 7;
            vc.ChaosLine = true;
            vc.ChaosColor = Color.FromArgb(34, 30, 27);
            vc.Fonts = new string[] { "Arial", "Arial Rounded MT Bold" };
            vc.Colors = new Color[] { Color.FromArgb(23, 30, 75), Color.FromArgb(51, 81, 71), Color.FromArgb(65, 85, 50), Color.FromArgb(87, 64, 56), Color.FromArgb(59, 44, 67) };

            // Each request replaces the session value, so only the most recently loaded image's
            // code is kept.
            string code = vc.CreateVerifyCode(5, 0);
            // Stored upper-cased, so whatever checks it must compare against upper-cased input.
            Session["CheckCode"] = code.ToUpper();

            Bitmap img = vc.CreateImage(code, false);
            MemoryStream MS = new MemoryStream();
            img.Save(MS, ImageFormat.Png);

            // Clears anything already buffered so the response body is only image bytes.
            Response.Clear();
            Response.ContentType = "image/Png";
            Response.BinaryWrite(MS.GetBuffer());
            img.Dispose();
            MS.Dispose();
            MS.Close();
            // Ends the request so the page renders no markup after the image data.
            Response.End();
        }
    }
}
