// Stand-in for System.Data.OleDb on this machine. impor_receipt.aspx and quick_track.aspx read Excel sheets through
// the Microsoft Jet 4.0 OLE DB provider, which only Windows has. Mono's own System.Data.OleDb is not implemented: its
// OleDbConnection throws NotImplementedException even from its finalizer, and that ends the whole web server process.
// These types take precedence over the imported ones (compiler warning CS0436) and fail the way a Windows server
// without Jet does: opening the connection or filling from it throws "The 'Microsoft.Jet.OLEDB.4.0' provider is not
// registered on the local machine.", so the page shows its error and the server keeps running.
using System;
using System.Data;

namespace System.Data.OleDb
{
    /// <summary>The OLE DB schema rowsets the pages ask for.</summary>
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>A connection to an OLE DB provider; no provider is registered here.</summary>
    public sealed class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Open()
        {
            throw NotRegistered(ConnectionString);
        }

        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            throw NotRegistered(ConnectionString);
        }

        public void Dispose()
        {
        }

        /// <summary>The error .NET gives when the connection string's provider is not installed.</summary>
        internal static InvalidOperationException NotRegistered(string connectionString)
        {
            string provider = "Microsoft.Jet.OLEDB.4.0";
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Provider", StringComparison.OrdinalIgnoreCase))
                    provider = pair[1].Trim();
            }
            return new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
        }
    }

    /// <summary>Fills a DataSet from a query over an OLE DB connection string.</summary>
    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            connectionString = selectConnectionString;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            throw OleDbConnection.NotRegistered(connectionString);
        }

        public void Dispose()
        {
        }
    }
}
