/*
 * Streams ID-card image files to the admin as a zip download. With type 0, "ids" is a single
 * delivery number: that delivery's front and back images, plus its license if set, go into a zip
 * named after it. Any other type builds a SQL filter from order or delivery ids and an optional
 * date range. Every matching delivery's files are then zipped into folders named by delivery
 * number. Both zip writers set download headers and stream through SharpZipLib's ZipOutputStream
 * at level 3. Each copies 4096-byte chunks, flushes between them and ends the response, so no page
 * markup follows the zip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Symevik.Core;
using Symevik.Common;
using System.IO;
using System.IO.Compression;
using Symevik.Entity;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Symevik.WebSite.manager.order
{
    public partial class get_idcard : AdminPage
    {
        /// <summary>
        /// Query values are read when the page object is built; "ids", "date1" and "date2" stay
        /// strings and are checked in Page_Load.
        /// </summary>
        private string idList = SYMEVIKRequest.GetString("ids");
        private int type = SYMEVIKRequest.GetInt("type", 0);
        private string start = SYMEVIKRequest.GetString("date1");
        private string end = SYMEVIKRequest.GetString("date2");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Type 0 downloads one delivery; type 1 and all other values share the filtered
                // batch path below.
                switch (type)
                {
                    case 0:
                        //本页下载
                        if (idList != string.Empty)
                        {
                            // Here "ids" is used whole as one delivery number, not as a list.
                            DeliveryInfo di = DeliveryCenter.GetDeliveryByDeliveryNo(idList);
                            // All three of IdObverse, IdPositive and IdCard must be non-empty;
                            // License is optional and checked separately below.
                            if (di != null && di.IdObverse!=string.Empty && di.IdPositive != string.Empty && di.IdCard != string.Empty)
                            {
                                List<string> fileList = new List<string>();

                                // The stored paths are virtual and MapPath turns them into disk
                                // paths. A file that is missing is skipped without notice, so a
                                // zip can still be sent with fewer entries, or with none.
                                string path = Server.MapPath(di.IdPositive);
                                if (File.Exists(path))
                                {
                                    fileList.Add(path);
                                }

                                path = Server.MapPath(di.IdObverse);
                                if (File.Exists(path))
                                {
                                    fileList.Add(path);
                                }

                                if (di.License != string.Empty)
                                {
                                    path = Server.MapPath(di.License);
                                    if (File.Exists(path))
                                    {
                                        fileList.Add(path);
                                    }
                                }

                                // When the delivery or its fields are missing, this call is not
                                // reached and no zip is sent.
                                DownloadZipToBrowser(fileList, idList);
                            }
                        }
                        break;
                    //已选择用户
                    case 1:
                    //指定身份证号
                    default:
                        // The base filter needs a non-empty IdCard and IdPositive; it does not
                        // test IdObverse, which GetSaveFile later checks on disk.
                        StringBuilder sbWhere = new StringBuilder("[IdCard] != '' AND [IdPositive] != '' ");
                        if (idList != string.Empty)
                        {
                            // Type 1 matches the list against OrderId; every other batch type
                            // matches it against DeliveryId.
                            if (type == 1)
                            {
                                sbWhere.Append(" AND [OrderId] IN (" + Utils.GetIdList(idList) + ") ");
                            }
                            else
                            {
                                sbWhere.Append(" AND [DeliveryId] IN (" + Utils.GetIdList(idList) + ") ");
                            }
                        }
                        // A date bound is added only when IsDateString accepts it; both bounds are
                        // inclusive, and either may be left out.
                        if (start != string.Empty && Utils.IsDateString(start))
                        {
                            sbWhere.Append(" AND [AddTime] >= CAST('" + start + "' AS DATETIME)");
                        }
                        if (end != string.Empty && Utils.IsDateString(end))
                        {
                            sbWhere.Append(" AND [AddTime] <= CAST('" + end + "' AS DATETIME)");
                        }
                        // Sorted by DeliveryId ascending, so zip entries come out in that order.
                        IList<DeliveryInfo> li = DeliveryCenter.GetDelivery(0, sbWhere.ToString(), "ORDER BY [DeliveryId] ASC");
                        // A null list gives a text message; a non-null empty list still reaches
                        // PackageAll and yields a zip with no entries.
                        if (li != null)
                        {
                            PackageAll(li);
                        }
                        else
                        {
                            Response.Write("无可下载内容！");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 批量打包
        /// </summary>
        /// <param name="idi"></param>
        public void PackageAll(IList<DeliveryInfo> idi)
        {
            Response.ContentType = "application/zip";
            // The file name is the current time as a 14-digit "yyyyMMddHHmmss" string plus ".zip".
            Response.AppendHeader("content-disposition", "attachment; filename=\""+DateTime.Now.ToString("yyyyMMddHHmmss")+".zip\"");
            Response.CacheControl = "Private";
            // Private caching with a three-minute expiry, the same as in DownloadZipToBrowser.
            Response.Cache.SetExpires(DateTime.Now.AddMinutes(3));

            byte[] buffer = new byte[4096];
            ZipOutputStream zos = new ZipOutputStream(Response.OutputStream);
            // Level 3 on SharpZipLib's 0–9 scale, where 0 stores without compression and 9
            // compresses most.
            zos.SetLevel(3);

            // Each item pairs a folder name (ItemName, the delivery number) with a disk path
            // (ItemValue).
            IList<BaseClass> li = GetSaveFile(idi);
            foreach (BaseClass obj in li)
            {
                Stream stream = File.OpenRead(obj.ItemValue);
                // GetSaveName builds "DeliveryNo\file.jpg"; CleanName turns the backslash into a
                // forward slash, so each delivery's files form their own folder in the archive.
                ZipEntry ent = new ZipEntry(ZipEntry.CleanName(GetSaveName(obj.ItemValue,obj.ItemName)));
                // The entry size comes from the file length and is set before PutNextEntry writes
                // the entry header.
                ent.Size = stream.Length;
                zos.PutNextEntry(ent);

                int count = stream.Read(buffer, 0, buffer.Length);
                while (count > 0)
                {
                    zos.Write(buffer, 0, count);
                    count = stream.Read(buffer, 0, buffer.Length);
                    // A disconnect only ends the copy of the current file; the outer loop still
                    // opens the next file.
                    if (!Response.IsClientConnected)
                    {
                        break;
                    }
                    // The response is flushed after each chunk, so data reaches the client while
                    // the archive is being built.
                    Response.Flush();
                }
                stream.Close();
            }
            // Closing the zip stream writes the archive's central directory; it must come before
            // Response.End, or the download would be incomplete.
            zos.Close();

            Response.Flush();
            // Ends the request so that nothing else, such as page markup, is appended after the
            // zip bytes.
            Response.End();
        }

        //获取保存的文件名
        private string GetSaveName(string file,string folder)
        {
            string[] fi = file.Split('\\', '/');
            return folder + "\\" + fi[fi.Length - 1];
        }

        //获取待打包的文件列表
        private IList<BaseClass> GetSaveFile(IList<DeliveryInfo> idi)
        {
            // A delivery is skipped entirely unless its front image exists on disk and it has a
            // delivery number; the back image and the license are each added only if their files
            // exist.
            IList<BaseClass> li = new List<BaseClass>();
            string path = string.Empty;
            foreach (DeliveryInfo di in idi)
            {
                path = Server.MapPath(di.IdPositive);
                if (File.Exists(path) && di.DeliveryNo!= string.Empty)
                {
                    BaseClass bc1 = new BaseClass
                    {
                        ItemName = di.DeliveryNo,
                        ItemValue = Server.MapPath(di.IdPositive)
                    };
                    // The duplicate check depends on how BaseClass defines equality, since bc1 is
                    // always a fresh object.
                    if (!li.Contains(bc1))
                    {
                        li.Add(bc1);
                    }

                    path = Server.MapPath(di.IdObverse);
                    if (File.Exists(path))
                    {
                        bc1 = new BaseClass
                        {
                            ItemName = di.DeliveryNo,
                            ItemValue = Server.MapPath(di.IdObverse)
                        };
                        if (!li.Contains(bc1))
                        {
                            li.Add(bc1);
                        }
                    }

                    // License is optional: an empty value skips it without touching the disk.
                    if (di.License != string.Empty)
                    {
                        path = Server.MapPath(di.License);
                        if (File.Exists(path))
                        {
                            bc1 = new BaseClass
                            {
                                ItemName = di.DeliveryNo,
                                ItemValue = Server.MapPath(di.License)
                            };
                            if (!li.Contains(bc1))
                            {
                                li.Add(bc1);
                            }
                        }
                    }
                }
            }
            return li;
        }

        /// <summary>
        /// 将多个文件打包
        /// </summary>
        private void DownloadZipToBrowser(List<string> zipFileList, string zipfileName)
        {
            Response.ContentType = "application/zip";
            // The zip is named after the value passed in, which here is the delivery number from
            // the query string.
            Response.AppendHeader("content-disposition", "attachment; filename=\"" + zipfileName + ".zip\"");
            Response.CacheControl = "Private";
            Response.Cache.SetExpires(DateTime.Now.AddMinutes(3));

            byte[] buffer = new byte[4096];
            ZipOutputStream zos = new ZipOutputStream(Response.OutputStream);

            zos.SetLevel(3);
            foreach (string zfile in zipFileList)
            {
                // Each path is checked again before opening, even though the caller already
                // checked it.
                if (File.Exists(zfile))
                {
                    Stream stream = File.OpenRead(zfile);
                    string[] fi = zfile.Split('\\', '/');
                    string filename = fi[fi.Length - 1];
                    // The entries carry only the bare file name, with no folder, unlike in
                    // PackageAll.
                    ZipEntry ent = new ZipEntry(ZipEntry.CleanName(filename));
                    ent.Size = stream.Length;
                    zos.PutNextEntry(ent);

                    int count = stream.Read(buffer, 0, buffer.Length);
                    while (count > 0)
                    {
                        zos.Write(buffer, 0, count);
                        count = stream.Read(buffer, 0, buffer.Length);
                        if (!Response.IsClientConnected)
                        {
                            break;
                        }
                        Response.Flush();
                    }
                    stream.Close();
                }
            }
            // As in PackageAll, the zip must be closed before the response ends so that the
            // archive is complete.
            zos.Close();

            Response.Flush();
            Response.End();
        }
    }
}
