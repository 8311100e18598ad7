using Symevik.Config;

namespace Symevik.Core
{
    /// <summary>Cache resets of the back office.</summary>
    public static class AdminCaches
    {
        /// <summary>Drops the cached general config so the next read loads config/general.config again.</summary>
        public static void ReSetConfig()
        {
            GeneralConfigs.ResetConfig();
        }
    }
}
