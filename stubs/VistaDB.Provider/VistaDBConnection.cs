// Stand-in for the VistaDB provider, working on MariaDB: a single-file database is a MariaDB database named after the file.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace VistaDB.Provider
{
    /// <summary>
    /// The connection of a single-file (.vdb3) database. It wraps a MySqlConnection to the
    /// MariaDB database named after the file (see MariaDbSettings) and answers GetSchema("TABLES")
    /// and GetSchema("COLUMNS") from that database's information_schema.
    /// </summary>
    public class VistaDBConnection : DbConnection
    {
        string _connectionString = "";
        string _dataSource = "";
        string _database = "";
        readonly MySqlConnection _inner = new MySqlConnection();

        public VistaDBConnection() { }

        /// <summary>"Data Source=/path/memdbfee.vdb3" or just the file path.</summary>
        public VistaDBConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The MariaDB connection underneath, for running commands.</summary>
        public MySqlConnection MySqlConnection => _inner;

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                if (_inner.State != ConnectionState.Closed)
                    throw new InvalidOperationException("The connection is open.");
                _connectionString = value ?? "";
                _dataSource = ParseDataSource(_connectionString);
                _database = _dataSource.Length == 0 ? "" : MariaDbSettings.DatabaseNameFromFile(_dataSource);
                _inner.ConnectionString = _database.Length == 0 ? "" : MariaDbSettings.ConnectionString(_database);
            }
        }

        static string ParseDataSource(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString)) return "";
            if (connectionString.IndexOf('=') < 0) return connectionString.Trim();
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            foreach (var key in new[] { "Data Source", "DataSource", "Database" })
                if (b.TryGetValue(key, out var v) && v != null && v.ToString().Length > 0) return v.ToString();
            return "";
        }

        /// <summary>The MariaDB database name (the file name without extension).</summary>
        public override string Database => _database;

        /// <summary>The file path this connection stands for.</summary>
        public override string DataSource => _dataSource;

        public override string ServerVersion => _inner.ServerVersion;

        public override ConnectionState State => _inner.State;

        public override void Open()
        {
            if (_database.Length == 0) throw new InvalidOperationException("No database file given.");
            _inner.Open();
            using (var cmd = new MySqlCommand(MariaDbSettings.SessionInitSql, _inner))
                cmd.ExecuteNonQuery();
        }

        public override void Close() => _inner.Close();

        public override void ChangeDatabase(string databaseName)
        {
            _inner.ChangeDatabase(databaseName);
            _database = databaseName;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => _inner.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing) _inner.Dispose();
            base.Dispose(disposing);
        }

        public override DataTable GetSchema() => _inner.GetSchema();

        public override DataTable GetSchema(string collectionName) => GetSchema(collectionName, null);

        /// <summary>
        /// "TABLES": TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE ("TABLE" for base tables,
        /// "VIEW" for views); restriction 2 filters on TABLE_NAME, 3 on TABLE_TYPE.
        /// "COLUMNS": TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION,
        /// COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION,
        /// NUMERIC_SCALE, in table and column order; restriction 2 filters on TABLE_NAME, 3 on
        /// COLUMN_NAME. Other collections come from MySqlConnector.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            string table = Restriction(restrictionValues, 2);
            string fourth = Restriction(restrictionValues, 3);
            if (string.Equals(collectionName, "TABLES", StringComparison.OrdinalIgnoreCase))
            {
                var dt = Query(@"select TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME,
                           case when TABLE_TYPE = 'BASE TABLE' then 'TABLE' when TABLE_TYPE = 'VIEW' then 'VIEW' else TABLE_TYPE end as TABLE_TYPE
                    from information_schema.TABLES
                    where TABLE_SCHEMA = database() and (@t is null or TABLE_NAME = @t)
                    order by TABLE_NAME", table);
                dt.TableName = "TABLES";
                if (fourth != null)
                    foreach (var row in dt.Select()) if (!string.Equals(row["TABLE_TYPE"].ToString(), fourth, StringComparison.OrdinalIgnoreCase)) row.Delete();
                dt.AcceptChanges();
                return dt;
            }
            if (string.Equals(collectionName, "COLUMNS", StringComparison.OrdinalIgnoreCase))
            {
                var dt = Query(@"select TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION,
                           COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE
                    from information_schema.COLUMNS
                    where TABLE_SCHEMA = database() and (@t is null or TABLE_NAME = @t)
                    order by TABLE_NAME, ORDINAL_POSITION", table);
                dt.TableName = "COLUMNS";
                if (fourth != null)
                    foreach (var row in dt.Select()) if (!string.Equals(row["COLUMN_NAME"].ToString(), fourth, StringComparison.OrdinalIgnoreCase)) row.Delete();
                dt.AcceptChanges();
                return dt;
            }
            return _inner.GetSchema(collectionName, restrictionValues);
        }

        static string Restriction(string[] values, int index)
        {
            return values != null && values.Length > index && !string.IsNullOrEmpty(values[index]) ? values[index] : null;
        }

        DataTable Query(string sql, string table)
        {
            using (var cmd = new MySqlCommand(sql, _inner))
            {
                cmd.Parameters.AddWithValue("@t", (object)table ?? DBNull.Value);
                var dt = new DataTable();
                using (var adapter = new MySqlDataAdapter(cmd)) adapter.Fill(dt);
                return dt;
            }
        }
    }
}
