/*
 * Takes one file posted as "Filedata", stores it under the folder named in the "folder" request
 * value using a generated name, and reports the outcome twice: "1" or "0" in the plain-text body
 * and matching cookies. For an image it then reopens the saved file, fits its size within 300
 * pixels, and writes the stored path, scale factors and original size into the "imgJson" cookie.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.IO;
using Symevik.Common;

namespace Symevik.WebSite.include
{
    /// <summary>
    /// UploadHandler 的摘要说明
    /// </summary>
    public class UploadHandler : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Charset = "utf-8";

            HttpPostedFile postedFile = context.Request.Files["Filedata"];
            string savepath = HttpContext.Current.Server.MapPath(context.Request["folder"]) + "/";
            // Saving goes ahead only when a file is present, its name passes Utils.IsImgFilename,
            // and the mapped folder's full path starts with the full path of ~/upfiles/; anything
            // else falls to the failure branch.
            if (postedFile != null && Utils.IsImgFilename(Path.GetFileName(postedFile.FileName)) && Path.GetFullPath(savepath).StartsWith(Path.GetFullPath(context.Server.MapPath("~/upfiles/"))))
            {
                if (!Directory.Exists(savepath))
                {
                    Directory.CreateDirectory(savepath);
                }

                string pfilename = Path.GetFileName(postedFile.FileName);
                string fileextname = Path.GetExtension(pfilename);
                var rand = new Random();
                // The stored name is the current time, "!", a random number below 999999999 and
                // the original extension, so the client's own file name is never used on disk.
                string filename = DateTime.Now.ToString("yyyyMMddhhss") + "!" + rand.Next(999999999) + fileextname;
                postedFile.SaveAs(savepath + filename);

                if (Utils.IsImgFilename(pfilename))        // 如果是图片即加载图片的宽高
                {
                    System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(savepath + filename);  //获取原图片对象  
                    var sourceHeight = Convert.ToInt32(sourceImage.Height);
                    var sourceWidth = Convert.ToInt32(sourceImage.Width);

                    var ratio = (double)sourceWidth / sourceHeight;
                    var sourceExportWidth = 0; var sourceExportHeight = 0;
                    // The longer side becomes 300 and the other is scaled and floored; e.g.
                    // 1200x800 gives ratio 1.5, width 300, height floor(300*800/1200) = 200.
                    if (ratio > 1)
                    {
                        sourceExportWidth = 300;
                        sourceExportHeight = (int)Math.Floor((double)300 * sourceHeight / sourceWidth);
                    }
                    else if (ratio < 1)
                    {
                        sourceExportHeight = 300;
                        sourceExportWidth = (int)Math.Floor((double)300 * sourceWidth / sourceHeight);
                    }
                    else
                    {
                        sourceExportWidth = 300;
                        sourceExportHeight = 300;
                    }

                    // Rates are source size over export size, 1200/300 = 4 in that example;
                    // invariant culture keeps "." as the decimal point inside the JSON-like text.
                    var widthZipRate = ((double)sourceWidth / sourceExportWidth).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    var heightZipRate = ((double)sourceHeight / sourceExportHeight).ToString(System.Globalization.CultureInfo.InvariantCulture);

                    Utils.WriteCookie("imgJson", "{'err': 'ok','data': {'avatar': '" + context.Request["folder"].TrimEnd('/') + "/" + filename + "','widthZipRate': " + widthZipRate + ",'heightZipRate': " + heightZipRate + ",'sourceFileName': '" + filename + "', 'width':" + sourceWidth + ", 'height':" + sourceHeight + "}}");
                }
                Utils.WriteCookie("lastimg", filename);
                context.Response.Write("1");         // 保存成功
            }
            else
            {
                Utils.WriteCookie("imgJson", "{'err': '上传失败！'}");
                Utils.WriteCookie("lastimg", "");
                context.Response.Write("0");         // 保存失败
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
