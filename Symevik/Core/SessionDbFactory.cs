using System.Data.Common;
using MySqlConnector;

namespace Symevik.Core
{
    /// <summary>
    /// Hands Mono's SQL session store (Web.config: sessionState mode="SQLServer", DbProviderName in its connection
    /// string) the MySqlConnector classes, so sessions live in the [Sessions] table. The store makes its factory with
    /// a public constructor, which MySqlConnectorFactory lacks.
    /// </summary>
    public class SessionDbFactory : DbProviderFactory
    {
        public override DbConnection CreateConnection()
        {
            return MySqlConnectorFactory.Instance.CreateConnection();
        }

        public override DbCommand CreateCommand()
        {
            return MySqlConnectorFactory.Instance.CreateCommand();
        }

        public override DbParameter CreateParameter()
        {
            return MySqlConnectorFactory.Instance.CreateParameter();
        }
    }
}
