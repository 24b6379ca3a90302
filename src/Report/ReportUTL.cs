/*
 * Builds report data sets from the report definitions in the Report table and then either shows or
 * prints a DevExpress XtraReport, or hands the report to an external designer program and saves
 * the changed layout back. A definition is looked up by module and key, or by its auto id in one
 * ShowReport overload. Its rep_sql JSON lists parameters and SQL statements. GetReportDataSet runs
 * those statements into named tables and then appends a single-row GlobalVariable table built by
 * GetReportVarDataTable. DesignReport and PreviewReport both follow the same order: load the
 * definition row, build the data set, give an optional handler a chance to cancel, and only then
 * touch files or the viewer. Failures inside those two methods end as a warning message and a
 * false result, not as an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Dynamic;
using System.IO;
using System.Diagnostics;
using System.Drawing;

using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

using EvlaViaCore.General;
using EvlaViaCore.Database;

namespace rental.Report
{
    /// <summary>
    /// 系統報表整合應用
    /// </summary>
    public static class ReportUTL
    {
        /// <summary>
        /// Click is the only event type, and ReportEventArgs uses it as its default Type.
        /// </summary>
        public enum ReportEventType { Click = 1 };
        /// <summary>
        /// Splits one "statement" string into several SQL commands whose results merge into one
        /// table. For example, "select a&lt;=&gt;select b" runs two queries. The field is public
        /// and static, so changing it affects every later GetReportDataSet call.
        /// </summary>
        public static string ReportSQLDelimiter = "<=>";

        /// <summary>
        /// Request payload naming a report by module and key. ID -1 means no id is set, and
        /// Parameters starts as an empty dictionary, not null.
        /// </summary>
        public class ReportEventArgs : EventArgs
        {
            public ReportEventType Type = ReportEventType.Click;
            public long ID = -1;
            public string Title = "";
            public string Module = "";
            public string Key = "";
            public Dictionary<string, object> Parameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Passed to the caller's handler by DesignReport and PreviewReport before any output.
        /// Setting Cancel makes those methods throw with CancelMessage, or with a default message
        /// if it is empty. That message is shown as a warning and the method returns false.
        /// </summary>
        public class ReportPrintingArgs : EventArgs
        {
            public long ID = -1;
            
            public string ReportName = "";
            
            /// <summary>
            /// This is the same instance that is later written to XML or bound to the report, so
            /// changes the handler makes to it reach the output.
            /// </summary>
            public DataSet DataSet = null;

            public bool IsDesign = false;
            /// <summary>
            /// PreviewReport copies pShowPreview into IsPreview. DesignReport always sets it to
            /// false.
            /// </summary>
            public bool IsPreview = false;

            public bool Cancel = false;
            public string CancelMessage = "";
        }

        /// <summary>
        /// 替換參數
        /// </summary>
        public static string ReplaceParameter(string pSql, List<object> pSqlParameterList, Dictionary<string, object> pParemterValues, bool pUseReplaceOnly = true)
        {
            // Textual substitution: each parameter descriptor (a dynamic with name, replace and
            // defaultvalue) has every occurrence of its name replaced by the supplied value, or by
            // defaultvalue when no value is supplied. For example, name "@min" with value 100
            // turns "x > @min" into "x > 100". Names match as plain substrings, so list order
            // decides the result when one name contains another.
            var _Sql = pSql;

            // With a null parameter list, the SQL comes back unchanged.
            if (pSqlParameterList != null)
            {
                foreach (dynamic item in pSqlParameterList)
                {
                    // When pUseReplaceOnly is false, as it is for row filters, every parameter is
                    // substituted, including those that are otherwise bound as typed command
                    // parameters.
                    if (!pUseReplaceOnly || Convert.ToBoolean(item.replace))
                    {
                        string v = null;
                        if (pParemterValues != null && pParemterValues.ContainsKey(item.name))
                        {
                            // Convert.ToString formats the value with the current culture, so
                            // numbers and dates appear in the SQL text in that form.
                            v = Convert.ToString(pParemterValues[item.name]);
                            _Sql = _Sql.Replace(item.name, v);
                        }
                        else
                        {
                            _Sql = _Sql.Replace(item.name, Convert.ToString(item.defaultvalue));
                        }
                    }
                }
            }
            return _Sql;
        }

        /// <summary>
        /// Selects definition rows by module and key, binding null arguments as empty strings. It
        /// returns an empty table rather than null when execution fails, so callers only need to
        /// check Rows.Count. Callers read only the first row.
        /// </summary>
        private static DataTable FillReportTable(string pModule, string pKey)
        {
            var _CommandInfo = new CommandInfo("select * from Report where rep_module = @0 and rep_key = @1");
            _CommandInfo.AddParameter("@0", DbType.String, (object)pModule ?? "");
            _CommandInfo.AddParameter("@1", DbType.String, (object)pKey ?? "");

            if (Common.DBController.Execute(_CommandInfo) && _CommandInfo.ResultDataTable != null)
            {
                return _CommandInfo.ResultDataTable;
            }
            return new DataTable();
        }

        /// <summary>
        /// Builds a DataSet named MainDataSet from the first matching row's rep_sql JSON. That JSON
        /// holds a "parameters" list and a "sql" list of entries, each with statement, title and an
        /// optional filter. Each entry yields at most one table. Any exception drops whatever has
        /// not been built yet, but the method still returns the data set.
        /// </summary>
        public static DataSet GetReportDataSet(string pModule, string pKey, Dictionary<string, object> pParemterValues = null)
        {
            var _DataSet = new DataSet();
            _DataSet.DataSetName = "MainDataSet";

            try
            {
                // The server time is read once, so every date and datetime default in every
                // statement shares the same moment.
                var _DateTime = Common.DBController.GetSystemDateTime();

                // Runs one SQL text and returns its table renamed to pTableName. First it
                // substitutes parameters marked replace into the text, then it binds the rest as
                // typed command parameters. It returns null on failure or on any exception, and
                // the caller skips null tables.
                var _FillData = new Func<string, string, List<object>, DataTable>(
                    (pTableName, pSql, pSqlParameterList) =>
                    {
                        DataTable _DataTable = null;

                        try
                        {
                            pSql = ReplaceParameter(pSql, pSqlParameterList, pParemterValues, true);
                            
                            CommandInfo _CommandInfo = new CommandInfo(pSql);
                            
                            // The caller always passes a non-null list, because a missing or
                            // non-list "parameters" value is replaced by an empty list below.
                            foreach (dynamic item in pSqlParameterList)
                            {
                                // 判斷參數是否取代
                                if (!Convert.ToBoolean(item.replace))
                                {
                                    // 取得值
                                    object v = null;
                                    if (pParemterValues != null && pParemterValues.ContainsKey(item.name))
                                    {
                                        v = pParemterValues[item.name];
                                    }

                                    // Type mapping with the defaults used when no value is
                                    // supplied: string to String with "", integer to Int64 with 0,
                                    // decimal to Decimal with 0, date to DateTime with the server
                                    // date at midnight, datetime to DateTime with the full server
                                    // time, boolean to Boolean with false. Any unknown type is
                                    // bound as a string.
                                    if (item.type == "string")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.String, v == null ? "" : v);
                                    }
                                    else if (item.type == "integer")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.Int64, v == null ? 0 : v);
                                    }
                                    else if (item.type == "decimal")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.Decimal, v == null ? 0 : v);
                                    }
                                    else if (item.type == "date")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.DateTime, v == null ? _DateTime.Date : v);
                                    }
                                    else if (item.type == "datetime")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.DateTime, v == null ? _DateTime : v);
                                    }
                                    else if (item.type == "boolean")
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.Boolean, v == null ? false : v);
                                    }
                                    else if (item.type == "options")
                                    {
                                        // Parameters of type "options" are never bound, so they
                                        // only take effect through textual replacement.
                                        continue;
                                    }
                                    else
                                    {
                                        _CommandInfo.AddParameter((string)item.name, DbType.String, v == null ? "" : v);
                                    }
                                }
                            }

                            if (Common.DBController.Execute(_CommandInfo))
                            {
                                _DataTable = _CommandInfo.ResultDataTable;
                                // The table is renamed so that report bands can bind to it by the
                                // entry's title, or by TableN.
                                _DataTable.TableName = pTableName;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        return _DataTable;

                    });

                var _DataTable1 = FillReportTable(pModule, pKey);
                if (_DataTable1.Rows.Count > 0)
                {
                    var _ReportDataSource = _DataTable1.Rows[0]["rep_sql"].ToString();
                    if (!string.IsNullOrEmpty(_ReportDataSource))
                    {
                        try
                        {
                            // The rep_sql JSON is read as an ExpandoObject. Reading a member it
                            // lacks throws, so "parameters", "sql", and each entry's "statement"
                            // and "title" must be present. Otherwise the catch leaves only the
                            // tables built so far.
                            dynamic _ReportDynamicObject = Common.DeserializeDynamic<ExpandoObject>(_ReportDataSource);
                            
                            // 通用參數
                            List<object> _SqlParameterList = new List<object>();

                            if (_ReportDynamicObject.parameters != null)
                            {
                                // The as-casts treat a value that does not come back as
                                // List<object> as absent rather than failing.
                                _SqlParameterList = _ReportDynamicObject.parameters as List<object>;
                                if (_SqlParameterList == null) _SqlParameterList = new List<object>();
                            }

                            if (_ReportDynamicObject.sql != null)
                            {
                                var _SqlList = _ReportDynamicObject.sql as List<object>;
                                if (_SqlList != null)
                                {
                                    // i1 numbers the entries that have a non-empty statement and
                                    // supplies the default names. For example, entries [titled
                                    // "Head", untitled, untitled] give Head, Table2 and Table3.
                                    // Entries with an empty statement do not advance it.
                                    var i1 = 1;
                                    foreach (dynamic i in _SqlList)
                                    {
                                        DataTable _DataTable = null;

                                        var _SqlOptionsDictionary = i as IDictionary<string, Object>;
                                        if (!string.IsNullOrEmpty((string)i.statement))
                                        {
                                            // 分割 ReportSQLDelimiter
                                            foreach (string _Sql in ((string)i.statement).Split(new string[] { ReportSQLDelimiter }, StringSplitOptions.RemoveEmptyEntries))
                                            {
                                                DataTable _FillDataTable = null;

                                                if (!string.IsNullOrEmpty((string)i.title))
                                                {
                                                    _FillDataTable = _FillData(i.title, _Sql, _SqlParameterList);
                                                }
                                                else
                                                {
                                                    _FillDataTable = _FillData(string.Format("Table{0}", i1), _Sql, _SqlParameterList);
                                                }

                                                // The first successful piece becomes the entry's
                                                // table. Later pieces are merged into it, which adds
                                                // their rows and any columns not yet present. Failed
                                                // pieces are skipped.
                                                if (_FillDataTable != null)
                                                {
                                                    if (_DataTable == null) _DataTable = _FillDataTable;
                                                    else
                                                    {
                                                        _DataTable.Merge(_FillDataTable);
                                                    }
                                                }
                                            }

                                            // "filter" is optional and is checked through the
                                            // dictionary before dynamic access. Every parameter is
                                            // substituted into it textually, and it is applied as
                                            // a DataView RowFilter. For example, "amount > @min"
                                            // with @min = 100 keeps the rows where amount > 100.
                                            if (_SqlOptionsDictionary.ContainsKey("filter") && !string.IsNullOrEmpty(i.filter))
                                            {
                                                string _RowFilter = ReplaceParameter(Convert.ToString(i.filter), _SqlParameterList, pParemterValues, false);

                                                var _DataView = new DataView(_DataTable);
                                                _DataView.RowFilter = _RowFilter;

                                                _DataTable = _DataView.ToTable();
                                            }

                                            i1++;
                                        }

                                        // An entry whose pieces all failed adds no table. Adding a
                                        // second table with an existing title throws, which ends
                                        // processing of the remaining entries.
                                        if (_DataTable != null)
                                        {
                                            _DataSet.Tables.Add(_DataTable);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // This runs outside the try blocks, so the GlobalVariable table is appended even when
            // the report lookup or the queries failed.
            var _GlobalTable = GetReportVarDataTable("global");
            if (_GlobalTable != null && _GlobalTable.Rows.Count > 0)
            {
                _DataSet.Tables.Add(_GlobalTable);
            }
            
            return _DataSet;
        }

        /// <summary>
        /// Dispatches on pDesign. pShowPreview is ignored in design mode.
        /// </summary>
        public static bool ShowReport(string pModule, string pKey, bool pDesign, Dictionary<string, object> pParemterValues = null, bool pShowPreview = true, Action<ReportPrintingArgs> pHandler = null)
        {
            bool _Result = false;
            
            if (pDesign)
            {
                _Result = DesignReport(pModule, pKey, pParemterValues, pHandler);
            }
            else
            {
                _Result = PreviewReport(pModule, pKey, pParemterValues, pShowPreview, pHandler);

            }

            return _Result;
        }
        /// <summary>
        /// Looks up module and key by the report's auto id. If no row matches, it shows a warning
        /// and returns false without opening anything.
        /// </summary>
        public static bool ShowReport(long pReportAutoID, bool pDesign, Dictionary<string, object> pParemterValues = null, bool pShowPreview = true, Action<ReportPrintingArgs> pHandler = null)
        {
            bool _Result = false;
            var _DataTable1 = Common.DBController.Fill(string.Format("select * from Report where _auto_id = {0}", pReportAutoID));
            if (_DataTable1.Rows.Count > 0)
            {
                if (pDesign)
                {
                    _Result = DesignReport(_DataTable1.Rows[0]["rep_module"].ToString(), _DataTable1.Rows[0]["rep_key"].ToString(), pParemterValues, pHandler);
                }
                else
                {
                    _Result = PreviewReport(_DataTable1.Rows[0]["rep_module"].ToString(), _DataTable1.Rows[0]["rep_key"].ToString(), pParemterValues, pShowPreview, pHandler);
                }
            }
            else
            {
                Common.ShowMessage("沒有報表記錄！", Message.MessageType.Warning);
            }

            return _Result;
        }


        /// <summary>
        /// Sends the stored layout and a copy of the data to an external designer process and
        /// writes the edited layout back. It returns true only when the layout file changed and the
        /// update succeeded, so closing the designer without changes returns false.
        /// </summary>
        public static bool DesignReport(string pModule, string pKey, Dictionary<string, object> pParemterValues = null, Action<ReportPrintingArgs> pHandler = null)
        {
            bool _Result = false;
            
            try
            {
                var _DataTable1 = FillReportTable(pModule, pKey);

                // The designer check runs before the row check, so a missing designer is reported
                // even for an unknown report.
                string _AppFullPath = Common.GetAppPath("designer\\ReportDesigner.exe");
                string _ReportPath = Common.GetAppPath("reports\\");
                if (!File.Exists(_AppFullPath))
                {
                    throw new Exception("沒有安裝報表設計工具！ [" + _AppFullPath + "]");
                }
                if (!Directory.Exists(_ReportPath)) Directory.CreateDirectory(_ReportPath);

                if (_DataTable1.Rows.Count > 0)
                {
                    long _AutoID = Convert.ToInt64(_DataTable1.Rows[0]["_auto_id"]);
                    // Ten random characters in the name keep concurrent sessions from sharing temp
                    // files. The name has the form module.key.<random>.rpt, with a .data file next
                    // to it.
                    string _ReportName = pModule + "." + pKey + "." + Common.GetRandString(10) + ".rpt";
                    string _ReportFullName = _ReportPath + _ReportName;
                    string _ReportDataFullName = _ReportFullName + ".data";
                    string _ReportLayout = "";

                    var _DataSet = GetReportDataSet(pModule, pKey, pParemterValues);
                    if (_DataSet == null)
                    {
                        throw new Exception("沒有資料庫！");
                    }

                    if (pHandler != null)
                    {
                        var _EventArgs = new ReportPrintingArgs();
                        _EventArgs.ID = _AutoID;
                        _EventArgs.ReportName = _ReportName;
                        _EventArgs.DataSet = _DataSet;
                        _EventArgs.IsDesign = true;
                        _EventArgs.IsPreview = false;
                        _EventArgs.Cancel = false;

                        pHandler(_EventArgs);

                        if (_EventArgs.Cancel)
                        {
                            throw new Exception(string.IsNullOrEmpty(_EventArgs.CancelMessage) ? "列印報表已取消！" : _EventArgs.CancelMessage);
                        }
                    }

                    // Removes any leftover files with the same names before writing new ones.
                    if (File.Exists(_ReportDataFullName)) File.Delete(_ReportDataFullName);
                    if (File.Exists(_ReportFullName)) File.Delete(_ReportFullName);

                    // WriteSchema includes the column types, so the designer sees typed fields
                    // even for tables with no rows.
                    _DataSet.WriteXml(_ReportDataFullName, XmlWriteMode.WriteSchema);

                    _ReportLayout = _DataTable1.Rows[0]["rep_layout"].ToString();
                    // A stored layout is written verbatim. Otherwise a blank A4 layout is
                    // generated with 20-unit margins, page header and footer bands, and one
                    // 14-point font shared by the report and every band.
                    if (!string.IsNullOrEmpty(_ReportLayout)) File.WriteAllText(_ReportFullName, _ReportLayout);
                    else
                    {
                        var _XtraReport = new XtraReport();
                        _XtraReport.Margins = new System.Drawing.Printing.Margins(20, 20, 20, 20);
                        _XtraReport.PaperKind = System.Drawing.Printing.PaperKind.A4;

                        _XtraReport.Bands.Add(new PageHeaderBand());
                        _XtraReport.Bands.Add(new PageFooterBand());

                        Font _Font = new Font("微軟正黑體", 14f, FontStyle.Regular);

                        _XtraReport.Font = _Font;
                        foreach (Band band in _XtraReport.Bands)
                        {
                            band.Font = _Font;
                        }

                        _XtraReport.SaveLayout(_ReportFullName);
                    }

                    ProcessStartInfo _ProcessStartInfo = new ProcessStartInfo();
                    _ProcessStartInfo.FileName = _AppFullPath;
                    // The three arguments are the report name, the layout path and the data path.
                    // Each is quoted so that paths containing spaces stay one argument.
                    _ProcessStartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\""
                        , _DataTable1.Rows[0]["rep_name"].ToString()
                        , _ReportFullName
                        , _ReportDataFullName);

                    Process _Process = Process.Start(_ProcessStartInfo);
                    // Blocks the calling thread until the designer exits. The layout file is read
                    // only after that.
                    _Process.WaitForExit();

                    // 判斷是否需要修改
                    string _ReportLayout1 = File.ReadAllText(_ReportFullName);
                    // Ordinal comparison against the stored text. When a blank layout was
                    // generated, _ReportLayout is "", so the saved file always differs and is
                    // stored even if nothing was edited.
                    if (string.Compare(_ReportLayout, _ReportLayout1) != 0)
                    {
                        var _SQL = "update Report set rep_layout = @1 where _auto_id = @0";

                        var _CommandInfo = new CommandInfo(_SQL, EvlaViaCore.Database.CommandType.Execute);
                        _CommandInfo.AddParameter("@0", DbType.Int64, _AutoID);
                        _CommandInfo.AddParameter("@1", DbType.String, _ReportLayout1);

                        _Result = Common.DBController.Execute(_CommandInfo);
                    }

                    if (File.Exists(_ReportDataFullName)) File.Delete(_ReportDataFullName);
                    if (File.Exists(_ReportFullName)) File.Delete(_ReportFullName);
                }
                else
                {
                    throw new Exception("沒有報表記錄！");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a cancel by the handler and a missing record, becomes
                // this warning, and the method returns false.
                Common.ShowMessage(ex.Message, Message.MessageType.Warning);
            }

            return _Result;
        }

        /// <summary>
        /// Renders the stored layout against a freshly built data set and passes it to
        /// ReportViewer, which either previews or prints it according to pShowPreview. It returns
        /// true once the viewer has been called.
        /// </summary>
        public static bool PreviewReport(string pModule, string pKey, Dictionary<string, object> pParemterValues = null, bool pShowPreview = true, Action<ReportPrintingArgs> pHandler = null)
        {
            bool _Result = false;
            
            try
            {
                var _DataTable1 = FillReportTable(pModule, pKey);
                if (_DataTable1.Rows.Count > 0)
                {
                    long _AutoID = Convert.ToInt64(_DataTable1.Rows[0]["_auto_id"]);
                    string _ReportLayout = _DataTable1.Rows[0]["rep_layout"].ToString();
                    string _ReportName = _DataTable1.Rows[0]["rep_name"].ToString();
                    string _Printer = _DataTable1.Rows[0]["rep_printer"].ToString();
                    
                    var _DataSet = GetReportDataSet(pModule, pKey, pParemterValues);
                    if (_DataSet == null)
                    {
                        throw new Exception("沒有資料庫！");
                    }
                    
                    // The data set, and so every query, is built before this check, so a report
                    // with no design still runs its SQL.
                    if (string.IsNullOrEmpty(_ReportLayout))
                    {
                        throw new Exception("沒有報表設計！");
                    }

                    if (pHandler != null)
                    {
                        var _EventArgs = new ReportPrintingArgs();
                        _EventArgs.ID = _AutoID;
                        _EventArgs.ReportName = _ReportName;
                        _EventArgs.DataSet = _DataSet;
                        _EventArgs.IsDesign = false;
                        _EventArgs.IsPreview = pShowPreview;
                        _EventArgs.Cancel = false;

                        pHandler(_EventArgs);

                        if (_EventArgs.Cancel)
                        {
                            throw new Exception(string.IsNullOrEmpty(_EventArgs.CancelMessage) ? "列印報表已取消！" : _EventArgs.CancelMessage);
                        }
                    }
            
                    var _XtraReport = new XtraReport();
                    // The layout text is turned back into UTF-8 bytes because LoadLayout reads
                    // from a stream.
                    using (MemoryStream _MemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(_ReportLayout)))
                    {
                        _XtraReport.LoadLayout(_MemoryStream);
                    }

                    _XtraReport.DataSource = _DataSet;

                    // Tables[0] is the first entry that produced a table. If none did, it is
                    // GlobalVariable.
                    if (_DataSet.Tables.Count > 0) _XtraReport.DataMember = _DataSet.Tables[0].TableName;
                    _XtraReport.PrinterName = _Printer;

                    var _ReportViewer = new ReportViewer();
                    _ReportViewer.ShowReport(_XtraReport, _ReportName, pShowPreview, "");
                    _Result = true;
                }
                else
                {
                    throw new Exception("沒有報表記錄！");
                }
            }
            catch (Exception ex)
            {
                Common.ShowMessage(ex.Message, Message.MessageType.Warning);
            }

            return _Result;
        }

        /// <summary>
        /// 讀取系統變數
        /// </summary>
        /// <param name="pType">
        ///     1. global : 系統變數
        ///     2. global-user : 系統用戶/操作者
        ///     3. global-daily : 系統日報
        /// </param>
        public static DataTable GetReportVarDataTable(string pType = "global")
        {
            var _DataTable_Result = new DataTable();
            _DataTable_Result.TableName = "GlobalVariable";

            var _Dictionary = new Dictionary<string, Object>();

            var _CommandInfo0 = new CommandInfo("select * from ReportVar where var_type = @0 and var_enabled = 1 order by var_index, var_name");
            _CommandInfo0.AddParameter("@0", DbType.String, (object)pType ?? "");
            // If the query fails, the source table is empty and the result has no columns but
            // still gets one row.
            var _DataTable0 = (Common.DBController.Execute(_CommandInfo0) && _CommandInfo0.ResultDataTable != null) ? _CommandInfo0.ResultDataTable : new DataTable();
            foreach (DataRow _DataRow0 in _DataTable0.Rows)
            {
                var _Name = _DataRow0["var_name"].ToString();
                var _Text = _Name + "_text";
                var _Number = _Name + "_number";
                var _Boolean = _Name + "_boolean";
                var _Image = _Name + "_image";

                try
                {
                    // For a duplicate var_name, the first Columns.Add throws and is caught, so no
                    // columns are added twice. In the second pass the later duplicate row
                    // overwrites the earlier one's values.
                    _DataTable_Result.Columns.Add(_Name, typeof(string));
                    _DataTable_Result.Columns.Add(_Text, typeof(string));
                    _DataTable_Result.Columns.Add(_Number, typeof(decimal));
                    _DataTable_Result.Columns.Add(_Boolean, typeof(bool));
                    _DataTable_Result.Columns.Add(_Image, typeof(byte[]));

                }
                catch (Exception)
                {
                }
            }

            // The row is created only after every column exists, because a DataRow takes its
            // schema from the table at the moment it is created.
            var _DataRow_Result = _DataTable_Result.NewRow();

            foreach (DataRow _DataRow0 in _DataTable0.Rows)
            {
                var _Name = _DataRow0["var_name"].ToString();
                var _Text = _Name + "_text";
                var _Number = _Name + "_number";
                var _Boolean = _Name + "_boolean";
                var _Image = _Name + "_image";

                try
                {
                    _DataRow_Result[_Name] = Common.GetValueByDefault(_DataRow0, "var_caption", "").ToString();
                    _DataRow_Result[_Text] = Common.GetValueByDefault(_DataRow0, "var_value_text", "").ToString();
                    _DataRow_Result[_Number] = Convert.ToDecimal(Common.GetValueByDefault(_DataRow0, "var_value_number", 0));
                    // Only a stored value of exactly 1 counts as true, so 2 gives false. A value
                    // that cannot convert throws, and the catch skips that variable's remaining
                    // image field.
                    _DataRow_Result[_Boolean] = Convert.ToInt32(Common.GetValueByDefault(_DataRow0, "var_value_boolean", 0)) == 1;
                    _DataRow_Result[_Image] = Common.GetValueByDefault(_DataRow0, "var_image", null);
                }
                catch (Exception)
                {
                }
            }

            // The single row is added even when there are no variables, so callers that check
            // Rows.Count > 0 always see one row here.
            _DataTable_Result.Rows.Add(_DataRow_Result);

            return _DataTable_Result;
        }
    }
}
