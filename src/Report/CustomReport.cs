/*
 * Stores user-designed DevExpress report layouts in a Reports table, with per-report SQL queries
 * in ReportsData, and turns them back into printable reports. DesignReport writes the current
 * layout and sample data to temporary files, runs an external designer and saves the layout back
 * through SaveReportFile when the file changed. GetReport reads the layout with GetReportLayout
 * and the data with GetReportData, which runs each stored query with the caller's arguments and
 * merges the results into one table named MainTable for the layout to bind to. Export and Import
 * move a report and its queries through an XML file, and Import always creates a new record. The
 * class itself supplies the blank A4 layout that new reports start from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using EvlaViaCore.Database;
using memdb;
namespace rental.Report
{
    /// <summary>
    /// Report whose designer-built bands form the starting layout that DesignReport saves when a
    /// report has no stored layout yet.
    /// </summary>
    public class CustomReport : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

        private System.ComponentModel.IContainer components = null;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private GroupFooterBand GroupFooter1;
        /// <summary>
        /// Empty data set assigned as the default DataSource in InitializeComponent, so a fresh
        /// layout has a data source object before any real data is bound.
        /// </summary>
        private DataSet dataSet1;
        private GroupHeaderBand GroupHeader1;

        public CustomReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks the calling thread until the external designer exits, then stores the edited
        /// layout under pAutoID, or inserts a new report row when pAutoID is zero or less.
        /// pDataTable only serves as sample data for the designer and is not stored.
        /// </summary>
        public static void DesignReport(long pAutoID, string pKey, string pName, string pDesc, string pTitle, DataTable pDataTable)
        {
            // The registry setting takes priority, and the bundled designer under the application
            // folder is the fallback.
            string _ReportDesignerPath = Common.GetRegisterValue("Design", "report", "");
            if (string.IsNullOrEmpty(_ReportDesignerPath))
            {
                _ReportDesignerPath = Common.GetAppPath(@"Designer\ReportDesigner.exe");
            }
            if (!File.Exists(_ReportDesignerPath))
            {
                Common.ShowMessage(string.Format("找不到報表設計程式!\r\n{0}", _ReportDesignerPath), EvlaViaCore.General.Message.MessageType.Exclamation);
            }
            else
            {
                string _ReportPath = Common.GetAppPath(@"reports");
                if (!System.IO.Directory.Exists(_ReportPath)) System.IO.Directory.CreateDirectory(_ReportPath);

                // The GUID makes the template and data file names unique to this call, so two
                // design sessions for the same key cannot overwrite each other's files.
                string _FilePreString = @"report-custom-" + pKey + "-" + Guid.NewGuid();
                string _TemplatePath = Common.GetAppPath(string.Format(@"reports\{0}.repx", _FilePreString));
                string _DataTablePath = Common.GetAppPath(string.Format(@"reports\{0}.dat", _FilePreString));
                try
                {
                    // File.Delete does not throw when the file is missing, so this only clears a
                    // leftover file with the same name.
                    File.Delete(_TemplatePath);
                    // An existing report is edited from its stored layout. A new report, or one
                    // whose rpt_layout is NULL, starts from the blank CustomReport layout saved
                    // with the report name set to the key.
                    byte[] _Layout = pAutoID > 0 ? CustomReport.GetReportLayout(pAutoID, "") : null;
                    if (_Layout == null)
                    {
                        var _CustomReport = new global::rental.Report.CustomReport();
                        _CustomReport.Name = pKey;
                        _CustomReport.SaveLayout(_TemplatePath, true);
                    }
                    else
                    {
                        File.WriteAllBytes(_TemplatePath, _Layout);
                    }

                    if (pDataTable != null)
                    {
                        // Writing the schema with the rows lets the designer rebuild the column
                        // types and offer the fields for binding.
                        pDataTable.WriteXml(_DataTablePath, XmlWriteMode.WriteSchema);
                    }
                    

                    // The watcher only records whether the template file was written. Closing the
                    // designer without saving leaves _Changed false, and the database is not
                    // touched.
                    using (System.IO.FileSystemWatcher _FileSystemWatcher = new FileSystemWatcher())
                    {
                        bool _Changed = false;
                        _FileSystemWatcher.Path = Common.GetAppPath(@"reports");
                        _FileSystemWatcher.NotifyFilter = (NotifyFilters.FileName
                            | NotifyFilters.DirectoryName
                            | NotifyFilters.LastWrite
                            | NotifyFilters.LastAccess);
                        // The filter matches just this session's .repx file, so writes to other
                        // reports in the same folder do not set the flag.
                        _FileSystemWatcher.Filter = _FilePreString + ".repx";
                        _FileSystemWatcher.Changed += new FileSystemEventHandler((sender, e) => { _Changed = true; });
                        _FileSystemWatcher.EnableRaisingEvents = true;

                        // The designer receives the key, template path and data path, each wrapped
                        // in double quotes so paths containing spaces stay as one argument.
                        Process _DesignerProcess = Process.Start(_ReportDesignerPath, "\"" + pKey + "\" \"" + _TemplatePath + "\" \"" + _DataTablePath + "\"");
                        _DesignerProcess.WaitForExit();

                        if (_Changed)
                        {
                            byte[] _ResultFile = File.ReadAllBytes(_TemplatePath);
                            // An existing report keeps its current rpt_table bytes and only gets
                            // the new layout. A new report is inserted with rpt_table NULL.
                            SaveReportFile(pAutoID, pKey, pName, pDesc, pTitle, _ResultFile, pAutoID > 0 ? GetReportTable(pAutoID, "") : null);
                        }

                        // The temporary files are removed only after the layout has been read back
                        // and saved.
                        File.Delete(_TemplatePath);
                        File.Delete(_DataTablePath);
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("沒法儲存報表!\r\n" + ex.Message, EvlaViaCore.General.Message.MessageType.Exclamation);
                }
            }
        }

        /// <summary>
        /// Updates the row with _auto_id pAutoID when pAutoID is above zero and pMustInsert is
        /// false. Otherwise it inserts a new enabled row. After a successful write, pSaveDetails
        /// receives the row id (the given one for updates, the generated one for inserts), so
        /// callers can add child rows. Returns what Execute returned.
        /// </summary>
        public static bool SaveReportFile(long pAutoID, string pKey, string pName, string pDesc, string pTitle, byte[] pLayout, byte[] pTable, bool pMustInsert = false, Action<long> pSaveDetails = null)
        {
            bool _Result = false;

            string _SQLCommand = "";

            long _AutoID = pAutoID;
            if (!pMustInsert && _AutoID > 0)
            {
                // The update changes neither rpt_key nor rpt_enabled, so @1 and @7 go unused on
                // this path. An existing report keeps its key and its enabled state.
                _SQLCommand = @"update Reports set
                                [rpt_name] = @2
                                ,[rpt_desc] = @3
                                ,[rpt_layout] = @4
                                ,[rpt_table] = @5
                                ,[rpt_lastdate] = @6
                                ,[rpt_title] = @8
                                where _auto_id = @0";
            }
            else
            {
                _SQLCommand = @"INSERT INTO [Reports]
                                ([rpt_key]
                                ,[rpt_name]
                                ,[rpt_desc]
                                ,[rpt_layout]
                                ,[rpt_table]
                                ,[rpt_lastdate] 
                                ,[rpt_enabled]
                                ,[rpt_title]
                                )
                            VALUES
                                (@1
                                ,@2
                                ,@3
                                ,@4
                                ,@5
                                ,@6
                                ,@7
                                ,@8
                                )";
            }
            // The third argument is true exactly when the insert branch was chosen, and after an
            // insert the new id is read from ResultAutoID.
            var _CommandInfo = new CommandInfo(_SQLCommand, EvlaViaCore.Database.CommandType.Text, (pMustInsert || !(_AutoID > 0)));
            // Every parameter is added whichever statement runs, and each statement only refers to
            // the ones it needs. For example, the insert never uses @0.
            _CommandInfo.AddParameter("@0", DbType.Int64, _AutoID);
            _CommandInfo.AddParameter("@1", DbType.String, pKey);
            _CommandInfo.AddParameter("@2", DbType.String, pName);
            _CommandInfo.AddParameter("@3", DbType.String, pDesc);
            // A null array is passed as DBNull so the column is stored as NULL, which the readers
            // below test with IsNull.
            if (pLayout == null)
                _CommandInfo.AddParameter("@4", DbType.Binary, DBNull.Value);
            else
                _CommandInfo.AddParameter("@4", DbType.Binary, pLayout);

            if (pTable == null)
                _CommandInfo.AddParameter("@5", DbType.Binary, DBNull.Value);
            else
                _CommandInfo.AddParameter("@5", DbType.Binary, pTable);

            // The timestamp comes from the database controller rather than from the local clock.
            _CommandInfo.AddParameter("@6", DbType.DateTime, Common.DBController.GetSystemDateTime());
            _CommandInfo.AddParameter("@7", DbType.Int32, 1);
            _CommandInfo.AddParameter("@8", DbType.String, pTitle);
            _Result = Common.DBController.Execute(_CommandInfo);
            if (_Result)
            {
                long _CurrentAutoID = -1;
                if (!pMustInsert && _AutoID > 0)
                {
                    _CurrentAutoID = _AutoID;
                }
                else
                {
                    _CurrentAutoID = _CommandInfo.ResultAutoID;
                }

                if (pSaveDetails != null)
                    pSaveDetails(_CurrentAutoID);
            }
            return _Result;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null input gives an empty string.
        /// </summary>
        private static string EscapeSqlText(string pText)
        {
            return (pText ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns rpt_title of the first matching row, or an empty string when nothing matches.
        /// The id wins when it is above zero. Otherwise pKey is matched as a substring, so the key
        /// "sale" also matches "presale-2". pEnableOnly adds the rpt_enabled=1 condition.
        /// </summary>
        public static string GetReportTitle(long pAutoID, string pKey, bool pEnableOnly = false)
        {
            string _Result = "";

            DataTable _PPMReports = null;
            string _EnableFilter = "";
            if (pEnableOnly) _EnableFilter = " and rpt_enabled=1 ";
            if (pAutoID > 0)
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where _auto_id = {0} {1}", pAutoID, _EnableFilter));
            else
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where rpt_key like '%{0}%' {1}", EscapeSqlText(pKey), _EnableFilter));

            if (_PPMReports.Rows.Count > 0)
            {
                _Result = memdb.main.GetValue(_PPMReports.Rows[0], "rpt_title", "").ToString();
            }

            return _Result;
        }

        /// <summary>
        /// Uses the same lookup rules as GetReportTitle and returns the stored layout bytes. It
        /// returns null when no row matches or rpt_layout is NULL, and GetReport then builds no
        /// report.
        /// </summary>
        public static byte[] GetReportLayout(long pAutoID, string pKey, bool pEnableOnly = false)
        {
            byte[] _Result = null;

            DataTable _PPMReports = null;
            string _EnableFilter = "";
            if (pEnableOnly) _EnableFilter = " and rpt_enabled=1 ";
            if (pAutoID > 0)
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where _auto_id = {0} {1}", pAutoID, _EnableFilter));
            else
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where rpt_key like '%{0}%' {1}", EscapeSqlText(pKey), _EnableFilter));

            if (_PPMReports.Rows.Count > 0)
            {
                if (!_PPMReports.Rows[0].IsNull("rpt_layout"))
                {
                    _Result = _PPMReports.Rows[0]["rpt_layout"] as byte[];
                }
            }

            return _Result;
        }

        /// <summary>
        /// Uses the same lookup rules as GetReportTitle but reads the rpt_table bytes, returning
        /// null when there is no row or the column is NULL.
        /// </summary>
        public static byte[] GetReportTable(long pAutoID, string pKey, bool pEnableOnly = false)
        {
            byte[] _Result = null;

            DataTable _PPMReports = null;
            string _EnableFilter = "";
            if (pEnableOnly) _EnableFilter = " and rpt_enabled=1 ";
            if (pAutoID > 0)
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where _auto_id = {0} {1}", pAutoID, _EnableFilter));
            else
                _PPMReports = Common.DBController.Fill(string.Format("select * from Reports where rpt_key like '%{0}%' {1}", EscapeSqlText(pKey), _EnableFilter));

            if (_PPMReports.Rows.Count > 0)
            {
                if (!_PPMReports.Rows[0].IsNull("rpt_table"))
                {
                    _Result = _PPMReports.Rows[0]["rpt_table"] as byte[];
                }
            }

            return _Result;
        }
        
        /// <summary>
        /// Runs every stored query of the matched report, in rpd_index order, and merges the
        /// results into one table named MainTable. When no query rows exist, the result is an empty
        /// MainTable rather than null.
        /// </summary>
        public static DataTable GetReportData(long pAutoID, string pKey, bool pEnableOnly, params object[] pParameters)
        {
            DataTable _Result = new DataTable();
            _Result.TableName = "MainTable";

            string _SQLCommand = "";

            string _EnableFilter = "";
            if (pEnableOnly) _EnableFilter = " and rpt_enabled=1 ";
            if (pAutoID > 0)
            {
                // The ordering by rpt_key before rpd_index matters when a key substring matches
                // several reports: their queries then run grouped report by report.
                _SQLCommand = string.Format(@"select ReportsData.* 
                                                    from ReportsData 
                                                    left join Reports on Reports._auto_id = ReportsData.rpd_rpt_auto_id
                                                    where Reports._auto_id = {0} {1}
                                                    order by Reports.rpt_key, ReportsData.rpd_index", pAutoID, _EnableFilter);
            }
            else
            {
                _SQLCommand = string.Format(@"select ReportsData.* 
                                                    from ReportsData 
                                                    left join Reports on Reports._auto_id = ReportsData.rpd_rpt_auto_id
                                                    where Reports.rpt_key like '%{0}%' {1}
                                                    order by Reports.rpt_key, ReportsData.rpd_index", EscapeSqlText(pKey), _EnableFilter);
            }
            DataTable _ReportDataTable = Common.DBController.Fill(_SQLCommand);
            if (_ReportDataTable.Rows.Count > 0)
            {
                foreach (DataRow _DataRow in _ReportDataTable.Rows)
                {
                    string _SQL = _DataRow["rpd_sql"].ToString();
                    // Query rows with an empty rpd_sql are skipped.
                    if (!string.IsNullOrEmpty(_SQL))
                    {
                        // rpd_sql is a composite format string filled with pParameters. For
                        // example, "select * from Orders where id={0}" with argument 42 runs
                        // "select * from Orders where id=42". Placeholders numbered beyond the
                        // supplied arguments make string.Format throw.
                        DataTable _FillData = Common.DBController.Fill(string.Format(_SQL, pParameters));

                        if (_FillData != null)
                        {
                            // Merge adds the rows of each query to the same table, so queries that
                            // return the same columns end up as one combined row set.
                            _Result.Merge(_FillData);
                        }
                    }
                }
            }

            return _Result;
        }

        /// <summary>
        /// Builds the report through GetReport and passes it to the shared viewer. Returns false
        /// without showing anything when no layout was found.
        /// </summary>
        public static bool ShowReport(long pAutoID, string pKey, string pCaption, bool pEnableOnly, 
                                Action<System.Data.DataTable> pFilter, params object[] pParameters)
        {
            bool _Result = false;

            DevExpress.XtraReports.IReport _IReport = GetReport(pAutoID, pKey, pCaption, pEnableOnly, pFilter, pParameters);
            if (_IReport != null)
            {
                global::rental.Report.ReportViewer.PrintStandardReport(pKey, (_IReport as XtraReport), pCaption, null, true);
                _Result = true;
            }

            return _Result;
        }

        /// <summary>
        /// Returns an XtraReport loaded from the stored layout and bound to the merged query data,
        /// or null when the report has no layout. pFilter may change the rows or columns before
        /// binding.
        /// </summary>
        public static DevExpress.XtraReports.IReport GetReport(long pAutoID, string pKey, string pCaption, bool pEnableOnly,
                                Action<System.Data.DataTable> pFilter, params object[] pParameters)
        {
            DevExpress.XtraReports.IReport _Result = null;
            // A plain XtraReport is enough here, because LoadLayout replaces its bands with the
            // stored ones.
            var _CustomReport = new XtraReport();

            byte[] _RepLayout = GetReportLayout(pAutoID, pKey, pEnableOnly);
            DataTable _DataTable = GetReportData(pAutoID, pKey, pEnableOnly, pParameters);
            if (_RepLayout != null && _DataTable != null)
            {
                if (pFilter != null)
                {
                    pFilter(_DataTable);
                }
                // The name is set again after the filter runs, because the layout's bindings refer
                // to MainTable inside MainDataSet and a renamed table would leave its fields
                // unbound.
                _DataTable.TableName = "MainTable";

                using (MemoryStream _MemoryStream = new MemoryStream(_RepLayout))
                {
                    _CustomReport.LoadLayout(_MemoryStream);
                    DataSet _DataSet = new DataSet();
                    _DataSet.DataSetName = "MainDataSet";
                    _DataSet.Tables.Add(_DataTable);
                    _CustomReport.DataSource = _DataSet;
                    _CustomReport.DataMember = _DataTable.TableName;
                }
                _Result = _CustomReport;

            }

            return _Result;
        }


        /// <summary>
        /// Removes a report together with its ReportsData query rows. The queries go first, so no
        /// query row is left pointing at a deleted report.
        /// </summary>
        public static void DeleteReport(long pAutoID)
        {
            System.Data.DataTable _PPMReport = Common.DBController.Fill(string.Format("select * from Reports where _auto_id = '{0}'", pAutoID));
            if (_PPMReport.Rows.Count > 0)
            {
                foreach (System.Data.DataRow _Row in _PPMReport.Rows)
                {
                    long _PreMainAutoID = Convert.ToInt64(_Row["_auto_id"]);
                    string _SQLCmd = string.Format(@"delete from ReportsData
                                                    where ReportsData.rpd_rpt_auto_id = {0}", _PreMainAutoID);
                    Common.DBController.ExecuteQuery(_SQLCmd);

                    _SQLCmd = string.Format(@"delete from Reports
                                                    where Reports._auto_id = {0}", _PreMainAutoID);
                    Common.DBController.ExecuteQuery(_SQLCmd);
                }
            }
        }

        /// <summary>
        /// Flips rpt_enabled: 1 becomes 0, and any other value becomes 1 (0 → 1, 2 → 1). GetReport
        /// with pEnableOnly true then skips or finds the report accordingly.
        /// </summary>
        public static void ToggleReport(long pAutoID)
        {
            DataTable _PPMReport = Common.DBController.Fill(string.Format("select * from Reports where _auto_id = '{0}'", pAutoID));
            if (_PPMReport.Rows.Count > 0)
            {
                foreach (DataRow _Row in _PPMReport.Rows)
                {
                    long _PreMainAutoID = Convert.ToInt64(_Row["_auto_id"]);
                    bool _Enabled = Convert.ToInt32(_Row["rpt_enabled"]) == 1;
                    string _SQLCmd = string.Format(@"update Reports set rpt_enabled={1}
                                                    where Reports._auto_id = {0}", _PreMainAutoID, _Enabled ? 0 : 1);
                    Common.DBController.ExecuteQuery(_SQLCmd);
                }
            }
        }

        public static bool ShowCustomReport(string pKey, params object[] pArgs)
        {
            return false;
        }

        /// <summary>
        /// Writes the report row and its query rows as two tables, Reports then ReportsData, into
        /// one XML file with schema. Returns false after showing the error message when anything
        /// fails.
        /// </summary>
        public static bool Export(long pAutoID, string pFileName)
        {
            bool result = false;
            try
            {
                DataSet _DataSet = new DataSet();

                string _ExportSQL = string.Format(@"select * 
                                                    from Reports
                                                    where Reports._auto_id = {0}", pAutoID);
                System.Data.DataTable _ExportDataTable = Common.DBController.Fill(_ExportSQL);

                _ExportSQL = string.Format(@"select * 
                                                from ReportsData 
                                                where ReportsData.rpd_rpt_auto_id = {0}", pAutoID);
                System.Data.DataTable _ExportDataTable2 = Common.DBController.Fill(_ExportSQL);

                // Import reads these tables by position, so this order (Reports first, ReportsData
                // second) is the file format.
                _ExportDataTable.TableName = "Reports";
                _ExportDataTable2.TableName = "ReportsData";
                _DataSet.Tables.Add(_ExportDataTable);
                _DataSet.Tables.Add(_ExportDataTable2);

                _DataSet.WriteXml(pFileName, XmlWriteMode.WriteSchema);
                result = true;
            }
            catch (Exception ex)
            {
                Common.ShowMessage(ex.Message, EvlaViaCore.General.Message.MessageType.Exclamation);
            }

            return result;
        }

        /// <summary>
        /// Reads a file written by Export and always inserts a new report from its first Reports
        /// row, named with a "Copy of " prefix, then re-creates its queries under the new id. An
        /// empty Reports table returns false and writes nothing.
        /// </summary>
        public static bool Import(string pFileName)
        {
            bool result = false;
            try
            {
                DataSet _ExportDataSet = new DataSet();
                _ExportDataSet.ReadXml(pFileName);

                DataTable _ExportDataTable = _ExportDataSet.Tables[0];
                DataTable _SQLDataTable = _ExportDataSet.Tables[1];

                if (_ExportDataTable.Rows.Count > 0)
                {
                    string _ReportKey = _ExportDataTable.Rows[0]["rpt_key"].ToString();
                    string _ReportName = "Copy of " + _ExportDataTable.Rows[0]["rpt_name"].ToString();
                    string _ReportDesc = _ExportDataTable.Rows[0]["rpt_desc"].ToString();
                    // The as casts give null when the file holds no bytes for the column, and
                    // SaveReportFile then stores NULL.
                    byte[] _ReportData = _ExportDataTable.Rows[0]["rpt_layout"] as byte[];
                    byte[] _ReportData2 = _ExportDataTable.Rows[0]["rpt_table"] as byte[];
                    string _ReportTitle = "";
                    // Files without an rpt_title column import with an empty title instead of
                    // throwing.
                    if (_ExportDataTable.Columns.Contains("rpt_title")) _ReportTitle = _ExportDataTable.Rows[0]["rpt_title"].ToString();
                    // Passing -1 with pMustInsert true forces an insert, so the copy never
                    // overwrites the report it came from.
                    result = SaveReportFile(-1, _ReportKey, _ReportName, _ReportDesc, _ReportTitle, _ReportData, _ReportData2, true, (_NewAutoID) =>
                    {
                        string _SQLCommand = @"INSERT INTO [ReportsData]
                                               ([rpd_rpt_auto_id]
                                               ,[rpd_index]
                                               ,[rpd_name]
                                               ,[rpd_desc]
                                               ,[rpd_sql])
                                         VALUES
                                               (@1
                                               ,@2
                                               ,@3
                                               ,@4
                                               ,@5
                                                )";
                        // Query indexes are renumbered 1, 2, 3… in the order the rows appear in
                        // the file, and the exported rpd_index values are not reused.
                        // GetReportData runs the queries in this new order.
                        int _Index = 1;
                        foreach (DataRow _DataRow in _SQLDataTable.Rows)
                        {
                            var _CommandInfo = new CommandInfo(_SQLCommand, EvlaViaCore.Database.CommandType.Text, true);
                            _CommandInfo.AddParameter("@1", DbType.Int64, _NewAutoID);
                            _CommandInfo.AddParameter("@2", DbType.Int32, _Index++);
                            _CommandInfo.AddParameter("@3", DbType.String, _DataRow["rpd_name"].ToString());
                            _CommandInfo.AddParameter("@4", DbType.String, _DataRow["rpd_desc"].ToString());
                            _CommandInfo.AddParameter("@5", DbType.String, _DataRow["rpd_sql"].ToString());
                            bool _Result = Common.DBController.Execute(_CommandInfo);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Common.ShowMessage(ex.Message, EvlaViaCore.General.Message.MessageType.Exclamation);
            }

            return result;
        }

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base report
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup of the blank template: A4 page of 827 × 1169 (hundredths of an
        /// inch), margins 20, 20, 30, 30, the empty dataSet1 as data source, and fixed-height
        /// detail, margin, page and group bands for the external designer to fill in.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.dataSet1 = new System.Data.DataSet();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.HeightF = 23.33334F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 30F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 30F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // PageHeader
            // 
            this.PageHeader.HeightF = 60.41663F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.HeightF = 33.33333F;
            this.PageFooter.Name = "PageFooter";
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.HeightF = 35.41667F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.HeightF = 27.08333F;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // CustomReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter,
            this.GroupFooter1,
            this.GroupHeader1});
            this.DataSource = this.dataSet1;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margins = new System.Drawing.Printing.Margins(20, 20, 30, 30);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ShowPrintMarginsWarning = false;
            this.Version = "14.2";
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
