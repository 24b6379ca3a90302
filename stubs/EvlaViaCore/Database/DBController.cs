// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB (written from the callers in src/).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using MySqlConnector;
using VistaDB.Provider;

namespace EvlaViaCore.Database
{
    /// <summary>
    /// The program's only way to its database. Every statement goes to MariaDB through
    /// MySqlConnector, on a pooled connection that first runs MariaDbSettings.SessionInitSql
    /// (sql_mode MSSQL), after TSqlRewriter.Rewrite has replaced the T-SQL MariaDB lacks.
    ///
    /// Errors: Open() throws when the database cannot be reached. Fill returns null,
    /// ExecuteQuery and Execute return false (Execute also fills CommandInfo.ErrorMessage),
    /// ExecuteScalar returns the default and GetSystemDateTime the local clock; each such error
    /// is also written to standard error.
    /// </summary>
    public class DBController
    {
        DatabaseInfo _info;
        bool _isFile;
        string _database = "";
        string _connectionString;

        // connections handed out by GetConnection while an Open() scope is alive
        readonly object _scopeLock = new object();
        readonly List<Scope> _scopes = new List<Scope>();

        /// <summary>
        /// Takes the connection details. VistaDB: Server is the database file and the MariaDB
        /// database is named after it (see MariaDbSettings). Other types: Server is "host",
        /// "host\instance" (the instance is ignored) or "host,port", with Database, User, Password.
        /// Nothing is connected here.
        /// </summary>
        public void Init(DatabaseInfo pInfo)
        {
            if (pInfo == null) throw new ArgumentNullException(nameof(pInfo));
            _info = pInfo;
            _isFile = IsFileDatabase(pInfo);
            if (_isFile)
            {
                _database = MariaDbSettings.DatabaseNameFromFile(pInfo.Server);
                _connectionString = MariaDbSettings.ConnectionString(_database);
            }
            else
            {
                string host; uint port;
                ParseServer(pInfo.Server, out host, out port);
                _database = pInfo.Database ?? "";
                _connectionString = MariaDbSettings.ConnectionString(host, port, pInfo.User, pInfo.Password, _database);
            }
        }

        static bool IsFileDatabase(DatabaseInfo info)
        {
            DatabaseType type;
            if (Enum.TryParse(info.Type ?? "", true, out type)) return type == DatabaseType.VistaDB;
            string server = info.Server ?? "";
            return server.EndsWith(".vdb3", StringComparison.OrdinalIgnoreCase)
                || server.EndsWith(".vdb4", StringComparison.OrdinalIgnoreCase)
                || server.EndsWith(".vdb5", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>"localhost\sqlexpress" -> localhost:3306; "tcp:db,3307" -> db:3307; "." -> localhost.</summary>
        static void ParseServer(string server, out string host, out uint port)
        {
            host = (server ?? "").Trim();
            port = 3306;
            if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) host = host.Substring(4);
            int comma = host.IndexOf(',');
            if (comma >= 0)
            {
                uint p;
                if (uint.TryParse(host.Substring(comma + 1).Trim(), out p) && p > 0) port = p;
                host = host.Substring(0, comma);
            }
            int slash = host.IndexOf('\\');
            if (slash >= 0) host = host.Substring(0, slash);
            host = host.Trim();
            if (host.Length == 0 || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase)) host = "localhost";
        }

        void CheckInit()
        {
            if (_connectionString == null) throw new InvalidOperationException("DBController.Init was not called.");
        }

        /// <summary>An open connection with the session settings applied. The caller disposes it.</summary>
        MySqlConnection Connect()
        {
            CheckInit();
            var conn = new MySqlConnection(_connectionString);
            try
            {
                conn.Open();
                using (var cmd = new MySqlCommand(MariaDbSettings.SessionInitSql, conn)) cmd.ExecuteNonQuery();
                return conn;
            }
            catch
            {
                conn.Dispose();
                throw;
            }
        }

        #region Open / GetConnection

        /// <summary>
        /// Checks that the database can be reached (throws otherwise) and returns a scope to
        /// dispose: connections that GetConnection hands out meanwhile are closed with it. The
        /// other members need no Open(); each takes a pooled connection of its own.
        /// </summary>
        public IDisposable Open()
        {
            using (Connect()) { }
            var scope = new Scope(this);
            lock (_scopeLock) _scopes.Add(scope);
            return scope;
        }

        /// <summary>
        /// An open connection to this database: a VistaDBConnection for the single-file type,
        /// a MySqlConnection otherwise. Inside an Open() scope it is closed when the scope is
        /// disposed; outside one the caller disposes it.
        /// </summary>
        public DbConnection GetConnection()
        {
            CheckInit();
            DbConnection conn;
            if (_isFile)
            {
                var vdb = new VistaDBConnection(_info.Server);
                vdb.Open();
                conn = vdb;
            }
            else
            {
                conn = Connect();
            }
            lock (_scopeLock)
            {
                if (_scopes.Count > 0) _scopes[_scopes.Count - 1].Connections.Add(conn);
            }
            return conn;
        }

        sealed class Scope : IDisposable
        {
            readonly DBController _owner;
            public readonly List<DbConnection> Connections = new List<DbConnection>();
            bool _disposed;

            public Scope(DBController owner) { _owner = owner; }

            public void Dispose()
            {
                List<DbConnection> list;
                lock (_owner._scopeLock)
                {
                    if (_disposed) return;
                    _disposed = true;
                    _owner._scopes.Remove(this);
                    list = new List<DbConnection>(Connections);
                    Connections.Clear();
                }
                foreach (var c in list)
                {
                    try { c.Dispose(); } catch { }
                }
            }
        }

        #endregion

        #region Queries

        /// <summary>Rows of a select; null when the statement fails.</summary>
        public DataTable Fill(string pSql)
        {
            return Fill(pSql, new IDbDataParameter[0]);
        }

        /// <summary>Rows of a select with parameters ("@0", "@name"); null when the statement fails.</summary>
        public DataTable Fill(string pSql, params IDbDataParameter[] pParameters)
        {
            string sql = null;
            try
            {
                sql = TSqlRewriter.Rewrite(pSql);
                using (var conn = Connect())
                using (var cmd = MakeCommand(conn, null, sql, pParameters))
                using (var reader = cmd.ExecuteReader())
                {
                    return ReadTable(reader) ?? new DataTable();
                }
            }
            catch (Exception ex)
            {
                Report("Fill", sql ?? pSql, ex);
                return null;
            }
        }

        /// <summary>Runs a statement; true when it ran without error (whatever it changed).</summary>
        public bool ExecuteQuery(string pSql)
        {
            string sql = null;
            try
            {
                sql = TSqlRewriter.Rewrite(pSql);
                if (IsEmpty(sql)) return true;
                using (var conn = Connect())
                using (var cmd = MakeCommand(conn, null, sql, null))
                {
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                Report("ExecuteQuery", sql ?? pSql, ex);
                return false;
            }
        }

        /// <summary>First column of the first row, converted to T; default(T) when there is none or on error.</summary>
        public T ExecuteScalar<T>(string pSql)
        {
            return ExecuteScalar(pSql, default(T));
        }

        /// <summary>First column of the first row, converted to T; pDefault when there is none, it is NULL, or on error.</summary>
        public T ExecuteScalar<T>(string pSql, T pDefault)
        {
            string sql = null;
            try
            {
                sql = TSqlRewriter.Rewrite(pSql);
                object value;
                using (var conn = Connect())
                using (var cmd = MakeCommand(conn, null, sql, null))
                {
                    value = cmd.ExecuteScalar();
                }
                return ConvertTo(value, pDefault);
            }
            catch (Exception ex)
            {
                Report("ExecuteScalar", sql ?? pSql, ex);
                return pDefault;
            }
        }

        static T ConvertTo<T>(object value, T fallback)
        {
            if (value == null || value is DBNull) return fallback;
            if (value is T) return (T)value;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (target == typeof(string))
                {
                    if (value is byte[] bytes) return (T)(object)Encoding.UTF8.GetString(bytes);
                    return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                if (target.IsEnum) return (T)Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                if (target == typeof(bool) && value is string s)
                {
                    long l;
                    if (long.TryParse(s, out l)) return (T)(object)(l != 0);
                }
                return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>The database server's current date and time (now()); the local clock on error.</summary>
        public DateTime GetSystemDateTime()
        {
            try
            {
                using (var conn = Connect())
                using (var cmd = new MySqlCommand("select now()", conn))
                {
                    return Convert.ToDateTime(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                Report("GetSystemDateTime", "select now()", ex);
                return DateTime.Now;
            }
        }

        #endregion

        #region Commands

        /// <summary>A parameter for CommandInfo.ParameterList (a MySqlParameter); null becomes DBNull.</summary>
        public IDbDataParameter GetParameter(string pName, DbType pType, object pValue)
        {
            var p = new MySqlParameter();
            p.ParameterName = pName;
            p.DbType = pType;
            p.Value = NormalizeValue(pType, pValue);
            return p;
        }

        /// <summary>
        /// Runs one command. Its rows, if it returns any, go to ResultDataTable; with the
        /// constructor's third argument true, ResultAutoID gets the new auto id. False on error,
        /// with the message in ErrorMessage.
        /// </summary>
        public bool Execute(CommandInfo pInfo)
        {
            if (pInfo == null) return false;
            try
            {
                using (var conn = Connect())
                {
                    return Run(conn, null, pInfo);
                }
            }
            catch (Exception ex)
            {
                pInfo.ErrorMessage = ex.Message;
                Report("Execute", pInfo.Sql, ex);
                return false;
            }
        }

        /// <summary>
        /// Runs the commands in order in one transaction: all or nothing. False (and rolled back)
        /// when one fails; that command's ErrorMessage says why.
        /// </summary>
        public bool Execute(List<CommandInfo> pList)
        {
            if (pList == null) return false;
            if (pList.Count == 0) return true;
            try
            {
                using (var conn = Connect())
                using (var tx = conn.BeginTransaction())
                {
                    foreach (var info in pList)
                    {
                        if (info == null) continue;
                        if (!Run(conn, tx, info))
                        {
                            try { tx.Rollback(); } catch { }
                            return false;
                        }
                    }
                    tx.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                foreach (var info in pList) if (info != null && string.IsNullOrEmpty(info.ErrorMessage)) info.ErrorMessage = ex.Message;
                Report("Execute(list)", "", ex);
                return false;
            }
        }

        bool Run(MySqlConnection conn, MySqlTransaction tx, CommandInfo info)
        {
            info.ErrorMessage = "";
            info.ResultDataTable = null;
            info.AffectedRows = 0;
            info.ResultAutoID = -1;
            string sql = null;
            try
            {
                sql = TSqlRewriter.Rewrite(info.Sql);
                if (IsEmpty(sql)) return true;
                using (var cmd = MakeCommand(conn, tx, sql, info.ParameterList))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        info.ResultDataTable = ReadTable(reader);
                        while (reader.NextResult()) { }
                        info.AffectedRows = Math.Max(reader.RecordsAffected, 0);
                    }
                    if (info.IsInsert)
                    {
                        long id = cmd.LastInsertedId;
                        if (id <= 0)
                        {
                            using (var last = new MySqlCommand("select LAST_INSERT_ID()", conn, tx))
                                id = Convert.ToInt64(last.ExecuteScalar(), CultureInfo.InvariantCulture);
                        }
                        info.ResultAutoID = id > 0 ? id : -1;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                info.ErrorMessage = ex.Message;
                Report("Execute", sql ?? info.Sql, ex);
                return false;
            }
        }

        #endregion

        #region Backup

        /// <summary>
        /// Writes the database's tables (structure and rows, as SQL) to pFile with mariadb-dump,
        /// or, when no dump program is found, with a plain SQL writer of its own. For the
        /// single-file type, the name given in DatabaseInfo.Database means this controller's own
        /// database. True on success.
        /// </summary>
        public bool BackupDatabase(string pDatabase, string pFile)
        {
            try
            {
                CheckInit();
                if (string.IsNullOrEmpty(pFile)) return false;
                string database = string.IsNullOrEmpty(pDatabase) ? _database : pDatabase;
                if (_isFile && string.Equals(database, _info.Database, StringComparison.OrdinalIgnoreCase)) database = _database;

                string dir = Path.GetDirectoryName(Path.GetFullPath(pFile));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);

                var csb = new MySqlConnectionStringBuilder(_connectionString);
                foreach (var tool in new[] { "mariadb-dump", "mysqldump" })
                {
                    bool? result = RunDump(tool, csb, database, pFile);
                    if (result.HasValue) return result.Value;
                }
                return WriteDump(csb, database, pFile);
            }
            catch (Exception ex)
            {
                Report("BackupDatabase", pFile, ex);
                return false;
            }
        }

        /// <summary>null when the program is not there; else whether it succeeded.</summary>
        static bool? RunDump(string tool, MySqlConnectionStringBuilder csb, string database, string file)
        {
            var psi = new ProcessStartInfo
            {
                FileName = tool,
                Arguments = string.Join(" ", new[]
                {
                    "--no-defaults",
                    "--protocol=tcp",
                    "--host=" + Quote(csb.Server),
                    "--port=" + csb.Port.ToString(CultureInfo.InvariantCulture),
                    "--user=" + Quote(csb.UserID),
                    "--default-character-set=utf8mb4",
                    "--single-transaction",
                    "--result-file=" + Quote(file),
                    Quote(database),
                }),
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            };
            psi.EnvironmentVariables["MYSQL_PWD"] = csb.Password ?? "";
            Process process;
            try
            {
                process = Process.Start(psi);
            }
            catch (Win32Exception)
            {
                return null;
            }
            catch (FileNotFoundException)
            {
                return null;
            }
            if (process == null) return null;
            using (process)
            {
                var stderr = process.StandardError.ReadToEndAsync();
                process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(30 * 60 * 1000))
                {
                    try { process.Kill(); } catch { }
                    return false;
                }
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    Console.Error.WriteLine("DBController.BackupDatabase: {0} failed: {1}", tool, stderr.Result.Trim());
                    return false;
                }
                return true;
            }
        }

        static string Quote(string s)
        {
            return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>The fallback: CREATE TABLE and INSERT statements written by this class.</summary>
        static bool WriteDump(MySqlConnectionStringBuilder csb, string database, string file)
        {
            var b = new MySqlConnectionStringBuilder(csb.ConnectionString) { Database = database };
            using (var conn = new MySqlConnection(b.ConnectionString))
            using (var writer = new StreamWriter(file, false, new UTF8Encoding(false)))
            {
                conn.Open(); // default sql_mode here, so SHOW CREATE TABLE keeps AUTO_INCREMENT
                writer.WriteLine("-- backup of {0}, {1:yyyy-MM-dd HH:mm:ss}", database, DateTime.Now);
                writer.WriteLine("SET NAMES utf8mb4;");
                writer.WriteLine("SET FOREIGN_KEY_CHECKS=0;");
                var tables = new List<string>();
                using (var cmd = new MySqlCommand("select TABLE_NAME from information_schema.TABLES where TABLE_SCHEMA = database() and TABLE_TYPE = 'BASE TABLE' order by TABLE_NAME", conn))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) tables.Add(r.GetString(0));
                foreach (var table in tables)
                {
                    string name = "`" + table.Replace("`", "``") + "`";
                    using (var cmd = new MySqlCommand("SHOW CREATE TABLE " + name, conn))
                    using (var r = cmd.ExecuteReader())
                    {
                        r.Read();
                        writer.WriteLine();
                        writer.WriteLine("DROP TABLE IF EXISTS {0};", name);
                        writer.WriteLine(r.GetString(1) + ";");
                    }
                    using (var cmd = new MySqlCommand("select * from " + name, conn))
                    using (var r = cmd.ExecuteReader())
                    {
                        var values = new object[r.FieldCount];
                        while (r.Read())
                        {
                            r.GetValues(values);
                            var sb = new StringBuilder("INSERT INTO ").Append(name).Append(" VALUES (");
                            for (int i = 0; i < values.Length; i++)
                            {
                                if (i > 0) sb.Append(',');
                                sb.Append(SqlLiteral(values[i]));
                            }
                            writer.WriteLine(sb.Append(");").ToString());
                        }
                    }
                }
                writer.WriteLine("SET FOREIGN_KEY_CHECKS=1;");
            }
            return true;
        }

        static string SqlLiteral(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is bool bo) return bo ? "1" : "0";
            if (v is byte[] bytes)
            {
                if (bytes.Length == 0) return "''";
                var sb = new StringBuilder("0x", 2 + bytes.Length * 2);
                foreach (var x in bytes) sb.Append(x.ToString("X2"));
                return sb.ToString();
            }
            if (v is DateTime dt) return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            if (v is TimeSpan ts) return "'" + ts.ToString("c", CultureInfo.InvariantCulture) + "'";
            if (v is IFormattable f && !(v is Guid)) return f.ToString(null, CultureInfo.InvariantCulture);
            return "'" + v.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        #endregion

        #region Helpers

        static bool IsEmpty(string sql)
        {
            foreach (char c in sql) if (!char.IsWhiteSpace(c) && c != ';') return false;
            return true;
        }

        static MySqlCommand MakeCommand(MySqlConnection conn, MySqlTransaction tx, string sql, IEnumerable<IDbDataParameter> parameters)
        {
            var cmd = new MySqlCommand(sql, conn, tx);
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    if (p == null) continue;
                    // a fresh copy: a parameter may be run more than once, and need not be a MySqlParameter
                    var copy = new MySqlParameter();
                    copy.ParameterName = p.ParameterName;
                    copy.DbType = p.DbType;
                    copy.Direction = p.Direction;
                    if (p.Size > 0) copy.Size = p.Size;
                    copy.Value = NormalizeValue(p.DbType, p.Value);
                    cmd.Parameters.Add(copy);
                }
            }
            return cmd;
        }

        /// <summary>null -> DBNull; values MySqlConnector cannot send are converted to the DbType's type.</summary>
        static object NormalizeValue(DbType type, object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is string || value is byte[] || value is DateTime || value is decimal || value is Guid
                || value is TimeSpan || value is DateTimeOffset || value is char || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            Type target;
            switch (type)
            {
                case DbType.Int16: target = typeof(short); break;
                case DbType.Int32: target = typeof(int); break;
                case DbType.Int64: target = typeof(long); break;
                case DbType.Byte: target = typeof(byte); break;
                case DbType.Boolean: target = typeof(bool); break;
                case DbType.Decimal: case DbType.Currency: case DbType.VarNumeric: target = typeof(decimal); break;
                case DbType.Double: target = typeof(double); break;
                case DbType.Single: target = typeof(float); break;
                case DbType.Date: case DbType.DateTime: case DbType.DateTime2: target = typeof(DateTime); break;
                default: target = typeof(string); break;
            }
            try
            {
                if (target == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// The first result set as a DataTable, or null when the statement returned none. Repeated
        /// column names get 1, 2 ... appended (as DbDataAdapter does); no constraints are added.
        /// </summary>
        static DataTable ReadTable(DbDataReader reader)
        {
            while (reader.FieldCount == 0)
            {
                if (!reader.NextResult()) return null;
            }
            var table = new DataTable();
            int count = reader.FieldCount;
            for (int i = 0; i < count; i++)
            {
                string name = reader.GetName(i);
                if (string.IsNullOrEmpty(name)) name = "Column";
                string unique = name;
                for (int k = 1; table.Columns.Contains(unique); k++) unique = name + k.ToString(CultureInfo.InvariantCulture);
                Type type = reader.GetFieldType(i) ?? typeof(object);
                table.Columns.Add(unique, type);
            }
            var values = new object[count];
            table.BeginLoadData();
            while (reader.Read())
            {
                reader.GetValues(values);
                table.Rows.Add(values);
            }
            table.EndLoadData();
            table.AcceptChanges();
            return table;
        }

        static void Report(string what, string sql, Exception ex)
        {
            try
            {
                Console.Error.WriteLine("DBController.{0}: {1}{2}", what, ex.Message,
                    string.IsNullOrEmpty(sql) ? "" : Environment.NewLine + "  SQL: " + sql.Trim());
            }
            catch { }
        }

        #endregion
    }
}
