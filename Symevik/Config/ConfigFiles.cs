using System;
using System.IO;
using System.Web;
using System.Xml.Serialization;

namespace Symevik.Config
{
    /// <summary>Finds the config folder and reads/writes the XML config files with XmlSerializer.</summary>
    internal static class ConfigFiles
    {
        /// <summary>
        /// The site's config folder: "config" under the application root when running in the web server, else
        /// "../config" from the directory of the binaries (src/bin/../config).
        /// </summary>
        public static string ConfigPath(string fileName)
        {
            string root = null;
            try
            {
                if (HttpRuntime.AppDomainAppId != null)
                {
                    root = HttpRuntime.AppDomainAppPath;
                }
            }
            catch (ArgumentException)
            {
                root = null;
            }
            catch (HttpException)
            {
                root = null;
            }
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..");
            }
            return Path.GetFullPath(Path.Combine(Path.Combine(root, "config"), fileName));
        }

        public static T Load<T>(string path) where T : new()
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(fs);
            }
        }

        /// <summary>Writes the object to a temporary file first and then replaces the target, so readers never see half a file.</summary>
        public static void Save<T>(T info, string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string tmp = path + ".tmp";
            using (FileStream fs = new FileStream(tmp, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(fs, info);
            }
            if (File.Exists(path))
            {
                // One rename: a reader never finds the file missing between a delete and a move.
                File.Replace(tmp, path, null);
            }
            else
            {
                File.Move(tmp, path);
            }
        }
    }
}
