/*
 * Copies every table from the single database into the database behind Common.DBController,
 * raising events for row progress, table completion, errors and the end of the run.
 * ImportDataTable reads the table and column schema from the single database once. For each table
 * it builds one parameterized insert and reads all source rows into CommandInfo objects. Only then
 * does it truncate the target table and replay the inserts. OpenSingleDatabase runs first so that
 * a database which cannot be opened ends the run with a single UpdateError. Failed truncates and
 * failed inserts are reported through UpdateError rather than returned to the caller.
 */
using EvlaViaCore.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using VistaDB.Provider;

namespace rental.Master.DB
{
    public  class Converter
    {
        /// <summary>
        /// Each event starts with an empty handler so it can be raised without a null check even
        /// when nobody has subscribed; TableUpdate fires after each successful insert.
        /// </summary>
        public event EventHandler<TableUpdateArgs> TableUpdate = (sender, e) => { };

        /// <summary>
        /// Raised once per table that had at least one source row, after its inserts, with
        /// CurrentIndex set to the row total even when some inserts failed.
        /// </summary>
        public event EventHandler<TableUpdateArgs> TableFinished = (sender, e) => { };

        /// <summary>
        /// Raised after the table loop ends; it is not raised when the TABLES schema came back
        /// null.
        /// </summary>
        public event EventHandler UpdateFinished = (sender, e) => { };

        /// <summary>
        /// Raised when the single database can't be opened, when a target table can't be cleared,
        /// or when an insert fails or throws.
        /// </summary>
        public event EventHandler<ErrorArgs> UpdateError = (sender, e) => { };

        /// <summary>
        /// Builds a controller from Common.GetSingleDatabaseInfo and opens it only as a test,
        /// disposing what Open returns at once; any exception while opening yields null, otherwise
        /// the initialized controller is returned for the caller to open again.
        /// </summary>
        public DBController OpenSingleDatabase() {
            var _DatabaseInfo = Common.GetSingleDatabaseInfo();
            var _DB = new DBController();
            _DB.Init(_DatabaseInfo);

            try
            {
                using (_DB.Open()) {

                }               
            }
            catch (Exception) {
                return null;
            }

            return _DB;
        }

        /// <summary>
        /// Runs the whole import synchronously on the caller's thread, so every event handler runs
        /// on that thread between steps.
        /// </summary>
        public void ImportDataTable() {
          
            var _SingleDB = OpenSingleDatabase();
            if (_SingleDB == null)
            {
                UpdateError(this, new ErrorArgs() { ErrorMessage = "Cannot open single database" });
                return;
            }
            DataTable _TableData = null;
            DataTable _ColumnData = null;
            // Schema is read once up front: TABLES gives a row per table with its TABLE_TYPE, and
            // COLUMNS gives a row per column carrying its TABLE_NAME.
            using (_SingleDB.Open())
            {
                var _Connection = _SingleDB.GetConnection() as VistaDBConnection;
                _TableData = _Connection.GetSchema("TABLES");
                _ColumnData = _Connection.GetSchema("COLUMNS");
            }
            if (_TableData != null)
            {     
                // One view over all columns is reused for every table with only its RowFilter
                // changed, so both column loops below walk the same columns in the same order.
                DataView _ColumnView = new DataView(_ColumnData);
                foreach (DataRow dr in _TableData.Rows)
                {
                    string _TableName = dr["TABLE_NAME"].ToString();
                    string _TableType = dr["TABLE_TYPE"].ToString();
                    // Only schema rows whose type is TABLE, compared case-insensitively, are
                    // copied; rows of any other type are skipped.
                    if (String.Compare(_TableType, "TABLE", true) == 0)
                    {                                             
                        _ColumnView.RowFilter = string.Format(" TABLE_NAME = '{0}' ", _TableName);
                        string _Command = "insert into [{0}] ({1}) values ({2})";
                        string _ClearCommand = string.Format("truncate table [{0}]", _TableName);
                        string _SetAutoIDXOn = string.Format("SET IDENTITY_INSERT [{0}] ON", _TableName);
                        string _SetAutoIDXOff = string.Format("SET IDENTITY_INSERT [{0}] OFF", _TableName);
                        string _ColumnList = "";
                        string _ParameterList = "";
                        List<string> _Column = new List<string>();
                        List<string> _Parameter = new List<string>();
                        int _Count = 1;
                        bool _IsAutoID = false;
                       
                        // Parameter names are numbered from @1 in column order; for example,
                        // columns a, b, _auto_id give insert into [T] (a,b,_auto_id) values
                        // (@1,@2,@3).
                        foreach (DataRowView ds in _ColumnView)
                        {
                            _Column.Add(ds["COLUMN_NAME"].ToString());
                            _Parameter.Add(string.Format("@{0}", _Count++));

                            // The identity switch is used only when a column is named exactly
                            // _auto_id; the comparison is case-sensitive, so _AUTO_ID would not
                            // turn it on.
                            if (String.Compare("_auto_id",ds["COLUMN_NAME"].ToString(),StringComparison.CurrentCulture) == 0) {
                                _IsAutoID = true;
                            }
                        }
                        _ColumnList = string.Join(",", _Column.ToArray());
                        _ParameterList = string.Join(",", _Parameter.ToArray());
                        _Command = string.Format(_Command, _TableName, _ColumnList, _ParameterList);

                        var _SqlList = new List<CommandInfo>();

                        // All source rows are read and turned into commands before the target is
                        // touched; an exception while reading leaves the target table as it was
                        // and ends the import.
                        using (_SingleDB.Open())
                        {                                        
                            DataTable _Data = _SingleDB.Fill(string.Format("select * from [{0}]", _TableName));
                            foreach (DataRow _Dr in _Data.Rows)
                            {
                                var _Info = new CommandInfo(_Command);
                                // _Count restarts at 1 for each row so the parameter names match
                                // the @n names already in _Command.
                                _Count = 1;
                                foreach (DataRowView ds1 in _ColumnView)
                                {
                                    string _Column1 = ds1["COLUMN_NAME"].ToString();
                                    // The DbType is chosen from the .NET type of the filled
                                    // column, not from the schema row; any type not listed falls
                                    // through to DbType.Object.
                                    Type _ColumnType = _Data.Columns[_Column1].DataType;
                                    object _Value = _Dr[_Column1];

                                   if (_ColumnType == typeof(string))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.String, _Value);
                                    }
                                    else if (_ColumnType == typeof(DateTime))
                                    {
                                        // Only real DateTime values are range checked, and DBNull
                                        // passes through unchanged. A date before 1800-01-01 or
                                        // after midnight of 2199-12-31 is sent as NULL: 1753-01-01
                                        // becomes DBNull, and so does 2199-12-31 at 10:00, since
                                        // it is later than the midnight bound.
                                        if (_Value is DateTime) {
                                            var _Date = Convert.ToDateTime(_Value);
                                            if (_Date > new DateTime(2199, 12, 31) || _Date < new DateTime(1800, 1, 1)) {
                                                _Value = DBNull.Value;
                                            }
                                        }
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.DateTime, _Value);
                                    }
                                    else if (_ColumnType == typeof(Int16))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Int16, _Value);
                                    }
                                    else if (_ColumnType == typeof(Int32))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Int32, _Value);
                                    }
                                    else if (_ColumnType == typeof(Int64))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Int64, _Value);
                                    }
                                    else if (_ColumnType == typeof(bool))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Boolean, _Value);
                                    }
                                    else if (_ColumnType == typeof(decimal))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Decimal, _Value);
                                    }
                                    else if (_ColumnType == typeof(byte[]))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Binary, _Value);
                                    }
                                    else if (_ColumnType == typeof(double))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Double, _Value);
                                    }
                                    else if (_ColumnType == typeof(float))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Single, _Value);
                                    }
                                    else if (_ColumnType == typeof(Guid))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Guid, _Value);
                                    }
                                    else if (_ColumnType == typeof(byte))
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Byte, _Value);
                                    }
                                    else
                                    {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), System.Data.DbType.Object, _Value);
                                    }
                                }
                                _SqlList.Add(_Info);
                            }
                        }

                        // Tables with no source rows are skipped entirely: the target is not
                        // cleared and no TableFinished is raised.
                        if (_SqlList.Count > 0)
                        {
                            bool _Result = false;
                            // If the truncate fails, the table is reported and continue moves on
                            // to the next schema row, so none of its inserts run.
                            _Result = Common.DBController.ExecuteQuery(_ClearCommand);
                            if (!_Result)
                            {
                                UpdateError(this, new ErrorArgs() { ErrorMessage = string.Format("Cannot clear table {0}", _TableName), TableName = _TableName });
                                continue;
                            }
                            // IDENTITY_INSERT is switched on only for tables with an _auto_id
                            // column, so the copied id values are written as they are.
                            if (_IsAutoID)
                            _Result = Common.DBController.ExecuteQuery(_SetAutoIDXOn);

                            try {
                                // _Count advances only on success. After three successful inserts
                                // and one failure, TableUpdate has reported 1 to 3 and the
                                // failure's CurrentIndex is 4.
                                _Count = 1;
                                _SqlList.ForEach((_Info) =>
                                {
                                    _Result = Common.DBController.Execute(_Info);
                                    if (!_Result)
                                    {
                                        UpdateError(this, new ErrorArgs() { ErrorMessage = _Info.ErrorMessage, TableName = _TableName, CurrentIndex = _Count });
                                    }
                                    else {
                                        TableUpdate(this, new TableUpdateArgs() { TableName = _TableName, TotalCount = _SqlList.Count, CurrentIndex = _Count++ });
                                    } 
                                });
                            }
                            catch (Exception ex) {
                                UpdateError(this, new ErrorArgs() { ErrorMessage = ex.ToString(), TableName = _TableName, CurrentIndex = _Count });
                            }
                            if (_IsAutoID)
                            _Result = Common.DBController.ExecuteQuery(_SetAutoIDXOff);
                            TableFinished(this, new TableUpdateArgs() { TableName = _TableName, TotalCount = _SqlList.Count, CurrentIndex = _SqlList.Count });
                        }
                    }
                }
                UpdateFinished(this, new EventArgs());
            }
        }

        /// <summary>
        /// Progress payload: CurrentIndex is the running count of successful inserts and TotalCount
        /// is the number of rows read from the source table.
        /// </summary>
        public class TableUpdateArgs : EventArgs {      
           public string TableName = "";
            public int CurrentIndex = 0;
            public int TotalCount = 0;
        }

        /// <summary>
        /// Error payload; TableName stays empty and CurrentIndex stays 0 when the single database
        /// can't be opened.
        /// </summary>
        public class ErrorArgs : EventArgs
        {
            public string ErrorMessage = "";
            public string TableName = "";
            public int CurrentIndex = 0;
        }

    }
}
