using System;

namespace Symevik.Config
{
    /// <summary>Settings of config/integrate.config: the Discuz!NT forum that members are also signed in to.</summary>
    [Serializable]
    public class IntegrateInfo
    {
        public IntegrateInfo()
        {
            DiscuzNTUrl = APIKey = SecrectKey = string.Empty;
            DiscuzNTDbType = "SqlServer";
            DiscuzNTConnectString = string.Empty;
            DiscuzNTTablePrefix = "dnt_";
        }

        /// <summary>True when the forum integration is on.</summary>
        public bool DiscuzNT { get; set; }
        /// <summary>Address of the forum (its API lives there).</summary>
        public string DiscuzNTUrl { get; set; }
        public string APIKey { get; set; }
        public string SecrectKey { get; set; }
        public string DiscuzNTDbType { get; set; }
        public string DiscuzNTConnectString { get; set; }
        public string DiscuzNTTablePrefix { get; set; }
    }
}
