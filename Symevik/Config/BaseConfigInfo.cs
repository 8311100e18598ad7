using System;

namespace Symevik.Config
{
    /// <summary>Settings of config/db.config: database connection, table prefix, founder (super admin) user id.</summary>
    [Serializable]
    public class BaseConfigInfo
    {
        public BaseConfigInfo()
        {
            DbConnectString = string.Empty;
            TablePrefix = "Symevik_";
            FounderUid = 1;
        }

        /// <summary>MySqlConnector connection string of the MariaDB database.</summary>
        public string DbConnectString { get; set; }

        /// <summary>Prefix of every table name ("Symevik_").</summary>
        public string TablePrefix { get; set; }

        /// <summary>User id of the founder, the administrator that can never be removed.</summary>
        public int FounderUid { get; set; }
    }
}
