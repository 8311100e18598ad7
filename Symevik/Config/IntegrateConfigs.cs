using System;
using System.IO;

namespace Symevik.Config
{
    /// <summary>Reads and writes config/integrate.config (forum integration); GetConfig is cached like GeneralConfigs.</summary>
    public class IntegrateConfigs
    {
        private static readonly object lockHelper = new object();
        private static IntegrateInfo config;
        private static DateTime fileTime;

        public static string ConfigFilePath
        {
            get { return ConfigFiles.ConfigPath("integrate.config"); }
        }

        /// <summary>The current settings (cached, read again when the file changes or after Serialiaze).</summary>
        public static IntegrateInfo GetConfig()
        {
            string path = ConfigFilePath;
            DateTime time = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            IntegrateInfo info = config;
            if (info == null || time != fileTime)
            {
                lock (lockHelper)
                {
                    if (config == null || time != fileTime)
                    {
                        config = File.Exists(path) ? Deserialize(path) : new IntegrateInfo();
                        fileTime = time;
                    }
                    info = config;
                }
            }
            return info;
        }

        /// <summary>True when the Discuz!NT integration is switched on.</summary>
        public static bool DiscuzNT()
        {
            return GetConfig().DiscuzNT;
        }

        public static IntegrateInfo Deserialize(string configFilePath)
        {
            return ConfigFiles.Load<IntegrateInfo>(configFilePath);
        }

        /// <summary>Writes the settings to a file and drops the cached settings.</summary>
        public static void Serialiaze(IntegrateInfo configInfo, string configFilePath)
        {
            lock (lockHelper)
            {
                ConfigFiles.Save(configInfo, configFilePath);
                config = null;
            }
        }
    }
}
