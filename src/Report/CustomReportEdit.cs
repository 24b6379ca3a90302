/*
 * A UserControl and two static dialogs edit report definitions. Each definition is one Reports
 * header row (key, name, remark, title, plus layout and table binaries) and seven ReportsData rows
 * that hold the text of the seven SQL boxes. ShowListing shows every Reports row in a grid. Its
 * buttons open ShowForm to add, edit or copy a report, and they pass the focused row's _auto_id to
 * CustomReport for delete, export, import, enable toggling, design and preview; the grid is
 * refilled after each of these. ShowForm creates the control, runs LoadData, and hosts the control
 * in a modal editform whose save button runs SaveData. SaveData inserts or updates the header,
 * depending on whether CurrentDataRow is set, and then runs SaveDetails to rewrite the detail rows
 * under that header's id.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using memdb.controls;
using EvlaViaCore.Database;
using static EvlaViaCore.General.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.Report
{
    public partial class CustomReportEdit : UserControl
    {
        /// <summary>
        /// The header row being edited. When it is null, the next SaveData inserts a new Reports
        /// row instead of updating one. LoadData sets it and clears it again for a copy; SaveData
        /// sets it after an insert whose details failed.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// LayoutByte and TableByte are filled only when LoadData copies a report. Otherwise they
        /// stay null and an insert writes DBNull into rpt_layout and rpt_table. The update
        /// statement never writes these two columns.
        /// </summary>
        private byte[] LayoutByte = null;
        private byte[] TableByte = null;

        public CustomReportEdit()
        {
            InitializeComponent();

            // Both calls use the same 12-point regular font, so the tab headers and the grid match
            // the 12-point editors set up by InitializeComponent.
            Common.SetApperance(this.aMainTab, Common.GetFont(12, System.Drawing.FontStyle.Regular));
            Common.InitGridControl(this.aMainGrid, Common.GetFont(12, System.Drawing.FontStyle.Regular), false);

            // When CheckGUID returns false, every control on the SQL tab is disabled, so none of
            // the seven boxes can be typed into. Their loaded text is still shown, and SaveData
            // still writes it back.
            if(!EvlaVia.lic.Licence.CheckGUID())
            {
                foreach (Control crl in this.aSQLTabPage.Controls)
                {
                    crl.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Leaves every field blank when no header has this id; the add button passes -1 for this.
        /// CurrentDataRow then stays null, so saving inserts a new row. The copy case is handled
        /// after the details are loaded.
        /// </summary>
        public void LoadData(long pAutoID, bool pIsCopy = false)
        {
            DataTable dt = Common.DBController.Fill("select * from Reports where _auto_id = " + pAutoID.ToString());
            if (dt.Rows.Count > 0)
            {
                CurrentDataRow = dt.Rows[0];

                this.aName.Text = CurrentDataRow["rpt_name"].ToString();
                this.aKey.Text = CurrentDataRow["rpt_key"].ToString();
                this.aRemark.Text = CurrentDataRow["rpt_desc"].ToString();
                this.aTitle.Text = CurrentDataRow["rpt_title"].ToString();

                // Runs with the original id before a copy clears CurrentDataRow, so a copy keeps
                // all seven SQL texts.
                this.LoadDetails(pAutoID);

                // A copy blanks the key, keeps the two binary columns and drops CurrentDataRow.
                // SaveData then inserts a new header with the same name, remark, title, SQL texts
                // and binaries.
                if (pIsCopy)
                {
                    this.aKey.Text = "";
                    // The as cast yields null when the column holds DBNull, and SaveData turns
                    // null back into DBNull.
                    LayoutByte = CurrentDataRow["rpt_layout"] as byte[];
                    TableByte = CurrentDataRow["rpt_table"] as byte[];

                    CurrentDataRow = null;
                }
            }
        }

        public void LoadDetails(long pParentAutoID)
        {
            // Rows come back sorted by rpd_index and are placed by their position in the result,
            // not by their index value. For example, rows with indexes 1 and 3 fill aSql1 and
            // aSql2.
            DataTable dt = Common.DBController.Fill(string.Format("select * from ReportsData where rpd_rpt_auto_id = {0} order by rpd_index", pParentAutoID));
            if (dt.Rows.Count > 0)
            {
                int nIndex = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // Any row past the seventh matches none of these branches, so it is not shown.
                    if (nIndex == 0) this.aSql1.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 1) this.aSql2.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 2) this.aSql3.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 3) this.aSql4.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 4) this.aSql5.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 5) this.aSql6.Text = dr["rpd_sql"].ToString();
                    else if (nIndex == 6) this.aSql7.Text = dr["rpd_sql"].ToString();

                    nIndex++;
                }

            }
        }

        public static void ShowListing(string pCaption)
        {
            GridControl _Grid = new GridControl();
            GridView _GridView = new GridView();
            _Grid.MainView = _GridView;
            Common.InitGridControl(_Grid, Common.GetFont(12, System.Drawing.FontStyle.Regular), true);
            _GridView.OptionsCustomization.AllowSort = true;

            // Refills the grid from Reports sorted by rpt_key. The focused row handle is restored
            // afterwards, so focus returns to the same position in the list, which may now hold a
            // different report if keys changed.
            Action _Reload = () =>
            {
                int rh = _GridView.FocusedRowHandle;
                string sSQL = @"select * from Reports
                                                order by rpt_key
                                ";
                DataTable dt = Common.DBController.Fill(string.Format(sSQL));
                // A computed column with the expression rpt_enabled=1. It is true only when
                // rpt_enabled equals 1 and feeds the status column added below.
                dt.Columns.Add("rpt_status", typeof(bool), "rpt_enabled=1");
                _GridView.BeginDataUpdate();
                // The exception is caught, so EndDataUpdate below still runs even when binding
                // fails.
                try
                {
                    DataView dv = new DataView(dt);
                    _Grid.DataSource = dv;
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(ex.Message, MessageType.Error);
                }
                _GridView.FocusedRowHandle = rh;
                _GridView.EndDataUpdate();
            };

            // The grid has data before the columns below bind to rpt_key, rpt_name, rpt_desc,
            // rpt_title, rpt_lastdate and rpt_status.
            _Reload();

            Common.AddNewColumn(_GridView, "編號", "rpt_key", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_GridView, "名稱", "rpt_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_GridView, "備注", "rpt_desc", 400, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_GridView, "列印標題", "rpt_title", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_GridView, "修改日期", "rpt_lastdate", 180, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd HH:mm", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(_GridView, "狀況", "rpt_status", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);

            // Columns can't be moved or hidden, so the layout stays as built here.
            foreach (GridColumn gc in _GridView.Columns)
            {
                gc.OptionsColumn.AllowMove = false;
                gc.OptionsColumn.AllowShowHide = false;
            }

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Text = pCaption;
                _ListForm.Width = 1200;
                _ListForm.Height = 700;

                _ListForm.Load += (object sender, EventArgs e) =>
                {
                };

                // Opens ShowForm for the focused row; a true argument turns the edit into a copy.
                // ShowForm is modal, so _Reload runs only after that form has closed. Nothing
                // happens when no row is focused.
                Action<bool> _Edit = (bool pCopy) =>
                {
                    DataRow dr = _GridView.GetFocusedDataRow();
                    if (dr != null)
                    {
                        ShowForm("新增", Convert.ToInt64(dr["_auto_id"]), pCopy);
                        _Reload();
                    }
                };

                // Only a system user who also passes the licence check gets double-click, Enter,
                // add, edit, copy and delete. Every other user gets only the edit button, though
                // the editor's SQL boxes are still enabled whenever CheckGUID returns true.
                if (Common.LoginUser != null && Common.LoginUser.IsSystem && EvlaVia.lic.Licence.CheckGUID())
                {
                    _GridView.DoubleClick += (object sender, EventArgs e) =>
                    {
                        _Edit(false);
                    };
                    _GridView.KeyDown += (object sender, KeyEventArgs e) =>
                    {
                        if (e.KeyCode == Keys.Return) _Edit(false);
                    };

                    _ListForm.AddButton("新增", "add", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                    {
                        // An id of -1 finds no header in LoadData, so the form opens blank and
                        // saving inserts.
                        CustomReportEdit.ShowForm("新增", -1, false);
                        _Reload();
                    });
                    _ListForm.AddButton("修改", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                    {
                        _Edit(false);
                    });
                    _ListForm.AddButton("複製", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                    {
                        _Edit(true);
                    });
                    _ListForm.AddButton("刪除", "delete", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                    {
                        DataRow dr = _GridView.GetFocusedDataRow();
                        if (dr != null)
                        {
                            // The id is taken and the delete runs only when the confirmation
                            // returns OK. CustomReport.DeleteReport does the actual removal.
                            if (Common.ShowMessage("是否確定刪除？", MessageType.Question) == DialogResult.OK)
                            {
                                long Auto = Convert.ToInt64(dr["_auto_id"]);
                                string sKey = dr["rpt_key"].ToString();
                                string sName = dr["rpt_name"].ToString();
                                string sDesc = dr["rpt_desc"].ToString();

                                CustomReport.DeleteReport(Auto);

                                _Reload();
                            }

                        }
                    });
                }
                else
                {
                    _ListForm.AddButton("修改", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                    {
                        _Edit(false);
                    });
                }

                _ListForm.AddButton("匯出", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow dr = _GridView.GetFocusedDataRow();
                    if (dr != null)
                    {
                        long Auto = Convert.ToInt64(dr["_auto_id"]);
                        string sKey = dr["rpt_key"].ToString();

                        System.Windows.Forms.SaveFileDialog sfd = new SaveFileDialog();
                        sfd.OverwritePrompt = true;
                        sfd.Filter = "Custom Report Files (*.rpt)|*.rpt|All Files (*.*)|*.*";
                        // If the dialog is cancelled nothing is written, but the grid is still
                        // reloaded.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            CustomReport.Export(Auto, sfd.FileName);
                        }

                        _Reload();
                    }
                });
                _ListForm.AddButton("匯入", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.CheckFileExists = true;
                    ofd.Filter = "Custom Report Files (*.rpt)|*.rpt|All Files (*.*)|*.*";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // The import goes ahead only after the file is chosen and the confirmation
                        // returns OK; CustomReport.Import then reads the file.
                        if (Common.ShowMessage("將會新增一筆記錄，是否確定匯入？", MessageType.Question) == DialogResult.OK)
                        {
                            CustomReport.Import(ofd.FileName);

                            _Reload();
                        }
                    }
                });
                _ListForm.AddButton("可用/停用", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow dr = _GridView.GetFocusedDataRow();
                    if (dr != null)
                    {
                        long Auto = Convert.ToInt64(dr["_auto_id"]);
                        string sKey = dr["rpt_key"].ToString();
                        // CustomReport.ToggleReport flips the report's state. The reload
                        // recomputes rpt_status, so the grid shows the new state.
                        CustomReport.ToggleReport(Auto);

                        _Reload();
                    }
                });
                _ListForm.AddButton("設計", "edit", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow dr = _GridView.GetFocusedDataRow();
                    if (dr != null)
                    {
                        // The wait cursor is set back after the try/catch, so an exception still
                        // restores the default cursor.
                        _ListForm.Cursor = Cursors.WaitCursor;

                        long Auto = Convert.ToInt64(dr["_auto_id"]);
                        string sKey = dr["rpt_key"].ToString();
                        string sName = dr["rpt_name"].ToString();
                        string sDesc = dr["rpt_desc"].ToString();
                        string sTitle = dr["rpt_title"].ToString();

                        try
                        {
                            // Passes seven where 1=0 clauses, one for each SQL box, and no row can
                            // satisfy that condition.
                            DataTable dtReport = CustomReport.GetReportData(Auto, sKey, false,
                                    new object[] { "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0" });
                            CustomReport.DesignReport(Auto, sKey, sName, sDesc, sTitle, dtReport);

                            _Reload();
                        }
                        catch (Exception ex)
                        {
                            Common.ShowMessage(ex.Message, MessageType.Error);
                        }

                        _ListForm.Cursor = Cursors.Default;
                    }
                });
                _ListForm.AddButton("預覽", "print", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow dr = _GridView.GetFocusedDataRow();
                    if (dr != null)
                    {
                        _ListForm.Cursor = Cursors.WaitCursor;

                        long Auto = Convert.ToInt64(dr["_auto_id"]);
                        string sKey = dr["rpt_key"].ToString();
                        string sName = dr["rpt_name"].ToString();
                        string sDesc = dr["rpt_desc"].ToString();

                        try
                        {
                            // Previews with the same seven where 1=0 clauses used by the design
                            // button. Errors go to an error message rather than out of the click
                            // handler.
                            CustomReport.ShowReport(Auto, sKey, sName, false, null,
                                    new object[] { "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0", "where 1=0" });
                        }
                        catch (Exception ex)
                        {
                            Common.ShowMessage(ex.Message, MessageType.Error);
                        }

                        _ListForm.Cursor = Cursors.Default;
                    }
                });
                _ListForm.AddButton("關閉", "cancel", Keys.None, true, (object sender2, ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                });

                // Runs only after every button has been added, so all of them are placed before
                // the grid goes in and the dialog opens.
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);

                _ListForm.ShowDialog();
            }
        }

        public static void ShowForm(string pCaption, long pAutoID, bool pCopy)
        {
            CustomReportEdit _Edit = new CustomReportEdit();
            // The data is loaded before the form is built, so a copy already has its key blanked
            // when the dialog appears.
            _Edit.LoadData(pAutoID, pCopy);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = pCaption;
                _ListForm.Size = new System.Drawing.Size(900, 700);

                _ListForm.AddButton("儲存", "save", Keys.F4, false, (object sender, ButtonClickArgs e) =>
                {
                    // The form closes only when SaveData returns true. A failed save keeps the
                    // dialog open with the entered text, so the user can save again.
                    if (_Edit.SaveData()) _ListForm.Close();
                });
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender2, ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();

                _ListForm.AddContent(_Edit, true);

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        /// <summary>
        /// The insert writes all eight header columns, using the database server's time and enabled
        /// = 1. The update writes only key, name, remark and title, so layout, table, last date and
        /// enabled keep their stored values.
        /// </summary>
        public bool SaveData()
        {
            long Auto = -1;
            bool Result = false;
            string sSQL = "";

            if (CurrentDataRow != null) Auto = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (Auto == -1)
            {
                sSQL = @"INSERT INTO [Reports]
                               ([rpt_key]
                               ,[rpt_name]
                               ,[rpt_desc]
                               ,[rpt_layout]
                               ,[rpt_table]
                               ,[rpt_lastdate]
                                ,[rpt_enabled]
                                ,[rpt_title])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                                ,@7
                                ,@8)";
            }
            else
            {
                sSQL = @"UPDATE [Reports]
                               set [rpt_key] = @1
                               ,[rpt_name] = @2
                               ,[rpt_desc] = @3
                               ,[rpt_title] = @8
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the insert, which is the one case where
            // ci.ResultAutoID is read after Execute.
            CommandInfo ci = new CommandInfo(sSQL, EvlaViaCore.Database.CommandType.Text, Auto == -1);
            // Both statements share one parameter list. @0 is used only by the update, and @4 to
            // @7 only by the insert.
            ci.AddParameter("@0", DbType.Int64, Auto);
            ci.AddParameter("@1", DbType.String, this.aKey.Text);
            ci.AddParameter("@2", DbType.String, this.aName.Text);
            ci.AddParameter("@3", DbType.String, this.aRemark.Text);
            if (LayoutByte == null)
                ci.AddParameter("@4", DbType.Binary, DBNull.Value);
            else
                ci.AddParameter("@4", DbType.Binary, LayoutByte);

            if (TableByte == null)
                ci.AddParameter("@5", DbType.Binary, DBNull.Value);
            else
                ci.AddParameter("@5", DbType.Binary, TableByte);

            ci.AddParameter("@6", DbType.DateTime, Common.DBController.GetSystemDateTime());
            // A new report starts enabled, which the listing's rpt_status expression shows as
            // true.
            ci.AddParameter("@7", DbType.Int32, 1);
            ci.AddParameter("@8", DbType.String, this.aTitle.Text);

            Result = Common.DBController.Execute(ci);

            if (Result)
            {
                bool DetailsSaved;
                // An existing header keeps its own id, and a new one uses the id returned by the
                // insert, so the detail rows always hang off the header just written.
                if (Auto > 0)
                    DetailsSaved = this.SaveDetails(Auto);
                else
                    DetailsSaved = this.SaveDetails(ci.ResultAutoID);

                if (!DetailsSaved)
                {
                    // Keep the inserted header as the current row so saving again updates it.
                    if (Auto == -1)
                    {
                        DataTable dtSaved = Common.DBController.Fill("select * from Reports where _auto_id = " + ci.ResultAutoID.ToString());
                        if (dtSaved.Rows.Count > 0) CurrentDataRow = dtSaved.Rows[0];
                    }
                    // A false result keeps ShowForm's dialog open even though the header row was
                    // written.
                    Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// Deletes every detail row for the parent and then inserts all seven boxes in order, blank
        /// ones included. For example, an empty aSql3 still becomes a row with rpd_index 3 and an
        /// empty rpd_sql. A failed insert does not stop the remaining ones; the method returns
        /// false if any insert failed.
        /// </summary>
        public bool SaveDetails(long pParentAutoID)
        {
            bool DetailsSaved = true;
            Common.DBController.ExecuteQuery("delete from ReportsData where rpd_rpt_auto_id = " + pParentAutoID.ToString());

            string sSQL = @"INSERT INTO [ReportsData]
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
            // Post-increment numbers the rows 1 to 7, so aSql1 is stored as index 1 and aSql7 as
            // index 7. LoadDetails reads them back in that order.
            int i = 1;
            List<String> Details = new List<string>();
            Details.Add(this.aSql1.Text);
            Details.Add(this.aSql2.Text);
            Details.Add(this.aSql3.Text);
            Details.Add(this.aSql4.Text);
            Details.Add(this.aSql5.Text);
            Details.Add(this.aSql6.Text);
            Details.Add(this.aSql7.Text);

            foreach (string s in Details)
            {
                CommandInfo ci = new CommandInfo(sSQL, EvlaViaCore.Database.CommandType.Text, true);

                ci.AddParameter("@1", DbType.Int64, pParentAutoID);
                ci.AddParameter("@2", DbType.Int32, i++);
                // rpd_name and rpd_desc are always written as empty strings. Only rpd_sql carries
                // text from the form.
                ci.AddParameter("@3", DbType.String, "");
                ci.AddParameter("@4", DbType.String, "");
                ci.AddParameter("@5", DbType.String, s);

                bool Result = Common.DBController.Execute(ci);

                if (!Result)
                {
                    DetailsSaved = false;
                }

            }
            return DetailsSaved;
        }
    }
}
