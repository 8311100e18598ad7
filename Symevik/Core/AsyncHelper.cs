/*
 * Appends one tab-separated line per asynchronous notification to a daily UTF-8 file under
 * App_Data/asynclog, creating the folder on first use and serialising writes through one shared
 * lock.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace Symevik.Core
{
    /// <summary>Records the forum's asynchronous notifications (asyncreceive.aspx).</summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// Shared by all callers, so concurrent requests append to the same daily file one at a
        /// time.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Appends "time action params" to App_Data/asynclog/yyyyMMdd.log of the application.
        /// </summary>
        public static void WriteAsyncLog(string action, string actionParams)
        {
            HttpContext context = HttpContext.Current;
            // Server.MapPath needs a request, so outside one the entry is dropped silently.
            if (context == null)
            {
                return;
            }
            string folder = context.Server.MapPath("~/App_Data/asynclog/");
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + action + "\t" + actionParams + Environment.NewLine;
            lock (FileLock)
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // The file name takes a second reading of the clock, apart from the timestamp in
                // the line.
                File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"), line, Encoding.UTF8);
            }
        }
    }
}
