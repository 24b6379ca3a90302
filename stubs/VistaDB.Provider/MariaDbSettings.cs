// Stand-in for the VistaDB provider, working on MariaDB: the one place that reads the RENTAL_DB_* settings.
using System;
using System.Text;
using MySqlConnector;

namespace VistaDB.Provider
{
    /// <summary>
    /// Connection settings shared by the MariaDB stand-ins. A single-file database (a .vdb3 path)
    /// becomes a MariaDB database named after the file, on the server given by the environment:
    /// RENTAL_DB_HOST (default localhost), RENTAL_DB_PORT (3306), RENTAL_DB_USER (rental) and
    /// RENTAL_DB_PASS (rental); scripts/db.sh creates that user and those databases. RENTAL_FILE_DB_PREFIX
    /// (default none) is put before the file's name, so that tests keep off the program's own files.
    /// </summary>
    public static class MariaDbSettings
    {
        public static string Host => Env("RENTAL_DB_HOST", "localhost");

        public static uint Port
        {
            get
            {
                uint port;
                return uint.TryParse(Env("RENTAL_DB_PORT", "3306"), out port) && port > 0 ? port : 3306u;
            }
        }

        public static string User => Env("RENTAL_DB_USER", "rental");

        public static string Password => Env("RENTAL_DB_PASS", "rental");

        /// <summary>
        /// Sent on every new connection: [brackets] and "double quotes" quote names, as in T-SQL.
        /// (NO_BACKSLASH_ESCAPES is not used: MySqlConnector escapes parameter values with
        /// backslashes; the T-SQL rewriter doubles backslashes in literals instead.)
        /// </summary>
        public const string SessionInitSql = "SET SESSION sql_mode='MSSQL'";

        static string Env(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// "/path/memdbfee.vdb3" or "C:\app\memdbfee_blob.vdb3" -> "memdbfee" / "memdbfee_blob".
        /// Characters other than letters, digits, '_' and '$' become '_'.
        /// </summary>
        public static string DatabaseNameFromFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentException("No database file given.", nameof(path));
            string name = path.Trim();
            int slash = Math.Max(name.LastIndexOf('/'), name.LastIndexOf('\\'));
            if (slash >= 0) name = name.Substring(slash + 1);
            int dot = name.LastIndexOf('.');
            if (dot > 0) name = name.Substring(0, dot);
            var sb = new StringBuilder(Env("RENTAL_FILE_DB_PREFIX", ""));
            foreach (char c in name) sb.Append(char.IsLetterOrDigit(c) || c == '_' || c == '$' ? c : '_');
            if (sb.Length == 0 || name.Length == 0) throw new ArgumentException("No database name in " + path, nameof(path));
            return sb.ToString();
        }

        /// <summary>Connection string for a database on the server named by the environment.</summary>
        public static string ConnectionString(string database)
        {
            return ConnectionString(Host, Port, User, Password, database);
        }

        /// <summary>Connection string with the options every stand-in connection uses.</summary>
        public static string ConnectionString(string host, uint port, string user, string password, string database)
        {
            var b = new MySqlConnectionStringBuilder
            {
                Server = host,
                Port = port,
                UserID = user ?? "",
                Password = password ?? "",
                Database = database ?? "",
                CharacterSet = "utf8mb4",
                SslMode = MySqlSslMode.None,
                ConvertZeroDateTime = true,
                GuidFormat = MySqlGuidFormat.None,
                ConnectionTimeout = 10,
                DefaultCommandTimeout = 300,
                Pooling = true,
            };
            return b.ConnectionString;
        }
    }
}
