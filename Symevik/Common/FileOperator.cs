using System;
using System.IO;
using System.Web;

namespace Symevik.Common
{
    /// <summary>File helpers for exports: send a file on disk as a download, delete it afterwards.</summary>
    public class FileOperator
    {
        /// <summary>
        /// Sends the file at fullPath to the client as an attachment named fileName, in chunks of packSize bytes, then stops
        /// any further output of the page (the page keeps running, so the caller can delete the file afterwards).
        /// False when the file does not exist or could not be sent.
        /// </summary>
        public static bool ResponseFile(HttpRequest request, HttpResponse response, string fileName, string fullPath, int packSize)
        {
            if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
            {
                return false;
            }
            if (packSize <= 0)
            {
                packSize = 10240;
            }
            try
            {
                using (FileStream fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    long length = fs.Length;
                    string name = string.IsNullOrEmpty(fileName) ? Path.GetFileName(fullPath) : fileName;
                    response.Clear();
                    response.Buffer = false;
                    response.ContentType = "application/octet-stream";
                    response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode(name));
                    response.AddHeader("Content-Length", length.ToString());

                    byte[] buffer = new byte[packSize];
                    int read;
                    while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (!response.IsClientConnected)
                        {
                            break;
                        }
                        response.OutputStream.Write(buffer, 0, read);
                        response.Flush();
                    }
                }
                response.Flush();
                // Nothing the page renders after this may reach the client: the download is complete.
                response.SuppressContent = true;
                if (HttpContext.Current != null && HttpContext.Current.ApplicationInstance != null)
                {
                    HttpContext.Current.ApplicationInstance.CompleteRequest();
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (HttpException)
            {
                return false;
            }
        }

        /// <summary>Deletes a file if it exists.</summary>
        public static void DeleteFile(string fullPath)
        {
            if (!string.IsNullOrEmpty(fullPath) && File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
        }
    }
}
