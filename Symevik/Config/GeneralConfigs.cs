using System;
using System.IO;

namespace Symevik.Config
{
    /// <summary>
    /// Reads and writes config/general.config. GetConfig keeps the settings in memory until ResetConfig is called
    /// (AdminCaches.ReSetConfig, after the settings pages save) or the file is changed on disk.
    /// </summary>
    public class GeneralConfigs
    {
        private static readonly object lockHelper = new object();
        private static GeneralConfigInfo config;
        private static DateTime fileTime;

        /// <summary>Full path of config/general.config.</summary>
        public static string ConfigFilePath
        {
            get { return ConfigFiles.ConfigPath("general.config"); }
        }

        /// <summary>The current settings (cached).</summary>
        public static GeneralConfigInfo GetConfig()
        {
            string path = ConfigFilePath;
            DateTime time = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            GeneralConfigInfo info = config;
            if (info == null || time != fileTime)
            {
                lock (lockHelper)
                {
                    if (config == null || time != fileTime)
                    {
                        config = Deserialize(path);
                        fileTime = time;
                    }
                    info = config;
                }
            }
            return info;
        }

        /// <summary>Drops the cached settings; the next GetConfig reads the file again.</summary>
        public static void ResetConfig()
        {
            lock (lockHelper)
            {
                config = null;
            }
        }

        /// <summary>Reads a settings file.</summary>
        public static GeneralConfigInfo Deserialize(string configFilePath)
        {
            return ConfigFiles.Load<GeneralConfigInfo>(configFilePath);
        }

        /// <summary>Writes the settings to a file and drops the cached settings.</summary>
        public static void Serialiaze(GeneralConfigInfo configInfo, string configFilePath)
        {
            lock (lockHelper)
            {
                ConfigFiles.Save(configInfo, configFilePath);
                config = null;
            }
        }
    }
}
