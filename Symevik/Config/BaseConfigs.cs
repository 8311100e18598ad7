/*
 * Loads db.config the first time any accessor asks and returns that same object from then on. The
 * three properties all read through GetBaseConfig, so later edits to the file are not seen.
 */
using System;

namespace Symevik.Config
{
    /// <summary>Reads config/db.config once per application: connection string, table prefix, founder uid.</summary>
    public class BaseConfigs
    {
        private static readonly object lockHelper = new object();
        private static BaseConfigInfo config;

        /// <summary>The settings of config/db.config (read on first use and kept).</summary>
        public static BaseConfigInfo GetBaseConfig()
        {
            // Only a null read takes the lock, and the check inside keeps two threads from both
            // loading the file. A load that throws leaves config null, so a later call tries
            // again.
            BaseConfigInfo info = config;
            if (info == null)
            {
                lock (lockHelper)
                {
                    if (config == null)
                    {
                        config = ConfigFiles.Load<BaseConfigInfo>(ConfigFiles.ConfigPath("db.config"));
                    }
                    info = config;
                }
            }
            return info;
        }

        public static string GetDBConnectString
        {
            get { return GetBaseConfig().DbConnectString; }
        }

        public static string GetTablePrefix
        {
            get { return GetBaseConfig().TablePrefix; }
        }

        public static int GetFounderUid
        {
            get { return GetBaseConfig().FounderUid; }
        }
    }
}
