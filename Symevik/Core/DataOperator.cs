using System;
using System.Diagnostics;
using System.IO;
using MySqlConnector;
using Symevik.Config;

namespace Symevik.Core
{
    /// <summary>Maintenance of the database itself.</summary>
    public class DataOperator
    {
        /// <summary>
        /// Writes a full SQL dump of the database ("[name]" or "name") to filePath with mariadb-dump, using the server
        /// and account of the site's connection string. Throws when the dump fails.
        /// </summary>
        public void BackupDataBase(string dbName, string filePath)
        {
            string name = (dbName ?? string.Empty).Trim().TrimStart('[').TrimEnd(']');
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(BaseConfigs.GetDBConnectString);
            string server = cs.ConnectionProtocol == MySqlConnectionProtocol.UnixSocket ? "--socket=" + Quote(cs.Server) : "--host=" + Quote(cs.Server) + " --port=" + cs.Port;
            string args = server + " --user=" + Quote(cs.UserID)
                + " --single-transaction --routines --default-character-set=utf8mb4"
                + " --result-file=" + Quote(filePath) + " " + name;
            string error;
            int exitCode = Run("mariadb-dump", args, cs.Password, out error);
            if (exitCode == -1)
            {
                // Older installs name the tool mysqldump.
                exitCode = Run("mysqldump", args, cs.Password, out error);
            }
            if (exitCode != 0)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                throw new InvalidOperationException("Backup of " + name + " failed: " + error);
            }
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>Runs the dump tool (the password goes in MYSQL_PWD, not on the command line); -1 when it cannot be started.</summary>
        private static int Run(string tool, string args, string password, out string error)
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, args)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            psi.EnvironmentVariables["MYSQL_PWD"] = password ?? string.Empty;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEndAsync();
                    error = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                error = ex.Message;
                return -1;
            }
        }
    }
}
