using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Caching;
using Symevik.Config;
using Symevik.Core;

namespace Symevik.Cache
{
    /// <summary>
    /// XML snapshots of whole tables, kept in config/cache/ and in the web cache. "category.xml" holds the rows of
    /// [Symevik_Category]; the back office rebuilds it (RefreshCache) after every change of a category.
    /// </summary>
    public class SymevikXmlCache
    {
        private static readonly object lockHelper = new object();

        private static string CacheKey(string fileName)
        {
            return "SymevikXmlCache_" + fileName.ToLowerInvariant();
        }

        /// <summary>Path of the snapshot file, config/cache/&lt;fileName&gt;.</summary>
        public static string FilePath(string fileName)
        {
            string configFile = GeneralConfigs.ConfigFilePath;
            return Path.Combine(Path.Combine(Path.GetDirectoryName(configFile), "cache"), Path.GetFileName(fileName));
        }

        /// <summary>
        /// Rebuilds the snapshot named fileName ("category.xml" is the table Category) from the database, writes it to
        /// config/cache/ and replaces the cached copy.
        /// </summary>
        public static void RefreshCache(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            string name = Path.GetFileNameWithoutExtension(fileName);
            string table = char.ToUpperInvariant(name[0]) + name.Substring(1);
            DataTable dt = DbHelper.Query("SELECT * FROM " + DbHelper.Table(table) + " ORDER BY 1");
            dt.TableName = table;

            lock (lockHelper)
            {
                string path = FilePath(fileName);
                string dir = Path.GetDirectoryName(path);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string tmp = path + ".tmp";
                dt.WriteXml(tmp, XmlWriteMode.WriteSchema);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.Move(tmp, path);
                HttpRuntime.Cache.Insert(CacheKey(fileName), dt, new CacheDependency(path));
            }
        }
    }
}
