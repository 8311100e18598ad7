/*
 * Serves a captcha image: the page configures a Symevik.Common.VerifyCode generator, requests a
 * code with CreateVerifyCode(5, 0), stores that code uppercased in Session["VerifyCode"] for
 * login.cs to check, and writes the rendered bitmap to the response as PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Symevik.Common;

namespace Symevik.WebSite.include
{
	/// <summary>
	/// VerifyCode 的摘要说明。
	/// </summary>
	public class VerifyCode : Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Symevik.Common.VerifyCode vCode = new Symevik.Common.VerifyCode();
			vCode.BackgroundColor = Color.FromArgb(255,253,254);
			vCode.Chaos = true;
			vCode.FontSize = 13;
			vCode.Padding = 7;
			vCode.ChaosLine = true;
			vCode.ChaosColor = Color.FromArgb(34,30,27);
			vCode.Fonts = new string[]{ "Arial","Arial Rounded MT Bold" };
			vCode.Colors = new Color[]{ Color.FromArgb(23,30,75),Color.FromArgb(51,81,71),Color.FromArgb(65,85,50),Color.FromArgb(87,64,56),Color.FromArgb(59,44,67) };
			string code = vCode.CreateVerifyCode(5,0);
			// login.cs lowercases both this value and the typed text before comparing, so the case
			// the user types does not matter.
			Session["VerifyCode"] = code.ToUpper();
			Bitmap image = vCode.CreateImage(code,false);
            
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
	        Response.Clear();
	        Response.ContentType = "image/Png";
	        Response.BinaryWrite(ms.GetBuffer());
            image.Dispose();
			ms.Dispose();
			ms.Close();
			// Ends the request here so no page markup follows the PNG bytes.
			Response.End();
		}
	}
}
