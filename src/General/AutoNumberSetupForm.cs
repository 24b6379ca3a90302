/*
 * Lets the user edit auto-number groups and each group's per-key next values, then writes both
 * back when OK is pressed. The constructor builds the grid columns and editors, and LoadSetting
 * binds the group table with an extra "values" column. That column caches each group's AutoNumber
 * rows, which RefreshAutoNumberValues loads the first time a group row gains focus. Adding and
 * deleting keys change only those cached tables; deletes of stored rows are queued in
 * _DeletedSqlList until SaveSetting runs them. Closing asks for confirmation unless DialogResult
 * is already OK.
 */
using DevExpress.XtraGrid.Columns;
using static EvlaViaCore.General.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;

namespace rental.General
{
    public partial class AutoNumberSetupForm : Form
    {
        /// <summary>
        /// Holds one delete statement per stored row removed in aDeleteItem_Click; SaveSetting runs
        /// these after the update and insert statements, and nothing in this form clears the list.
        /// </summary>
        public List<string> _DeletedSqlList = new List<string>();

        public AutoNumberSetupForm()
        {
            InitializeComponent();
            Common.InitGridControl(aAutoNumberGrid, Font, false);
            Common.InitGridControl(aValueGrid, Font, false);

            Common.SetApperance(aMainSplit.Appearance, Font);
            Common.SetApperance(aMainSplit.AppearanceCaption, Font);

            Common.SetApperance(aMainSplit.Panel1.Appearance, Font);
            Common.SetApperance(aMainSplit.Panel1.AppearanceCaption, Font);  
            
            Common.SetApperance(aMainSplit.Panel2.Appearance, Font);
            Common.SetApperance(aMainSplit.Panel2.AppearanceCaption, Font);  

            Common.SetApperance(aGroupEditor, Font);
            Common.SetApperance(aDateTypeEditor, Font);

            foreach(string group in Common.GetFormatNextNumberGroupList())
            {
                aGroupEditor.Items.Add(group);
            }
            aDateTypeEditor.Items.Add("transaction");
            aDateTypeEditor.Items.Add("input");
            // Field names here must match the AutoNumber columns (auto_key, auto_next_value) that
            // SaveSetting, aAddItem_Click and aDeleteItem_Click read from the value rows.
            Common.AddNewColumn(aValueGridView, "關鍵 Key", "auto_key", 200, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aValueGridView, "下一個號碼", "auto_next_value", 200, DevExpress.Utils.FormatType.Numeric, "f0",
                DevExpress.Utils.HorzAlignment.Center);

            // These field names are the keys SaveSetting reads and serialises, and that GetSample
            // passes to the formatter.
            Common.AddNewColumn(aAutoNumberGridView, "類別", "group", 150, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aAutoNumberGridView, "日期選項", "date_type", 150, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aAutoNumberGridView, "格式", "format", 300, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aAutoNumberGridView, "例子", "sample", 300, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aAutoNumberGridView, "使用", "enabled", 100, DevExpress.Utils.FormatType.None, "",
                DevExpress.Utils.HorzAlignment.Center);

            // Overrides the ColumnAutoWidth = false set in the designer, so the columns stretch to
            // fill each grid.
            aAutoNumberGridView.OptionsView.ColumnAutoWidth = true;
            aValueGridView.OptionsView.ColumnAutoWidth = true;

            // sample has no backing data column; its text is produced per row by
            // aAutoNumberGridView_CustomUnboundColumnData.
            aAutoNumberGridView.Columns["sample"].UnboundType = DevExpress.Data.UnboundColumnType.String;

            aValueGridView.Columns["auto_key"].OptionsColumn.AllowEdit = false;
            aValueGridView.Columns["auto_next_value"].OptionsColumn.AllowEdit = true;

            // group is read-only, so aGroupEditor and its item list only affect how the cell is
            // shown.
            aAutoNumberGridView.Columns["group"].OptionsColumn.AllowEdit = false;
            aAutoNumberGridView.Columns["date_type"].OptionsColumn.AllowEdit = true;
            aAutoNumberGridView.Columns["format"].OptionsColumn.AllowEdit = true;
            aAutoNumberGridView.Columns["sample"].OptionsColumn.AllowEdit = false;
            aAutoNumberGridView.Columns["enabled"].OptionsColumn.AllowEdit = true; ;

            aAutoNumberGridView.Columns["group"].ColumnEdit = aGroupEditor;
            aAutoNumberGridView.Columns["date_type"].ColumnEdit = aDateTypeEditor;
            aAutoNumberGridView.Columns["enabled"].ColumnEdit = aEnabledEditor;
            aValueGridView.Columns["auto_next_value"].ColumnEdit = aNumberEditor;

            // The designer leaves both views non-editable; enabling them here together with the
            // per-column AllowEdit flags means only date_type, format, enabled and auto_next_value
            // can be changed.
            aAutoNumberGridView.OptionsBehavior.Editable = true;
            aValueGridView.OptionsBehavior.Editable = true;

            // The two example outputs are computed once, from DateTime.Now when the form is built,
            // through the same formatter the samples use.
            aFormatDescription.Text = "格式參數\r\n" +
                "{yyyy} - 年份 e.g. 2025\r\n" +
                "{MM} - 月份 e.g. 01\r\n" +
                "{dd} - 日子 e.g. 01\r\n" +
                "{yy} - 年份 e.g. 25\r\n" +
                "{M} - 月份 e.g. 1\r\n" +
                "{d} - 日子 e.g. 1\r\n" +
                "{0000} - 自動遞增號碼， 0 為補零\r\n\r\nE.g.\r\n" +
                "INV{yyyy}{MM}-{000} -> " + Common.GetFormatNextNumber("", "INV{yyyy}{MM}-{000}", 
                        DateTime.Now, DateTime.Now, "today", true, "", false, false) + "\r\n" +
                "RE{yy}-{000000} -> " + Common.GetFormatNextNumber("", "RE{yy}-{000000}",
                        DateTime.Now, DateTime.Now, "today", true, "", false, false) + "\r\n"
                ;

            LoadSetting();
        }
        public void LoadSetting()
        {
            // The added "values" column starts null in every row; RefreshAutoNumberValues fills it
            // on first focus, and SaveSetting uses null to skip groups that were never opened.
            DataTable groupTable = Common.GetFormatNextNumberDataTable(true);
            groupTable.Columns.Add("values", typeof(DataTable));
            aAutoNumberGrid.DataSource = new DataView(groupTable);
        }

        public void SaveSetting()
        {
            DataView groupView = aAutoNumberGrid.DataSource as DataView;
            if (groupView != null)
            {
                // Commits any cell still being edited into its DataRow, so the loop below reads
                // the latest text.
                aAutoNumberGridView.CloseEditor();
                aAutoNumberGridView.UpdateCurrentRow();

                List<string> aSqlList = new List<string>();
                List<object> aSaveList = new List<object>();
                // Walks the underlying table rather than the view, so the saved order is table
                // order regardless of how the grid is sorted.
                foreach (DataRow aRow in groupView.Table.Rows)
                {
                    dynamic expando = new ExpandoObject();
                    expando.group = aRow["group"].ToString();
                    expando.date_type = aRow["date_type"].ToString();
                    expando.format = aRow["format"].ToString();
                    // A DBNull in enabled makes Convert.ToBoolean throw here, before any setting
                    // or SQL is written.
                    expando.enabled = Convert.ToBoolean(aRow["enabled"]);

                    DataTable groupTable = aRow["values"] as DataTable;
                    if(groupTable != null)
                    {
                        // GetChanges returns null when no row was added or modified, so an opened
                        // but unchanged group produces no SQL.
                        DataTable aUpdateTable = groupTable.GetChanges(DataRowState.Added | DataRowState.Modified);
                        if(aUpdateTable != null)
                        {
                            foreach (DataRow aItem in aUpdateTable.Rows)
                            {
                                // Rows made by aAddItem_Click carry _auto_id -1 and take the
                                // insert branch; stored rows take the update branch, which changes
                                // only auto_next_value.
                                long aAutoId = Convert.ToInt64(Common.GetValueByDefault(aItem, "_auto_id", -1));
                                int aNextValue = Convert.ToInt32(Common.GetValueByDefault(aItem, "auto_next_value", 1));
                                string aKey = aItem["auto_key"].ToString();
                                string aGroup = aItem["auto_type"].ToString();

                                if (aAutoId > -1)
                                {
                                    aSqlList.Add(string.Format("update AutoNumber set auto_next_value = {0} where _auto_id = {1}",
                                        aNextValue, aAutoId));
                                } else
                                {
                                    aSqlList.Add(string.Format("insert into AutoNumber (auto_key, auto_next_value, auto_type) values ('{0}', {1}, '{2}') ",
                                        aKey.Replace("'", "''"), aNextValue, aGroup.Replace("'", "''")));
                                }
                            }
                        }
                    }
                    
                    aSaveList.Add(expando);
                }

                // The JSON is an array of {group, date_type, format, enabled} objects and is
                // written before any SQL runs.
                Common.SetSetting("auto_number", Newtonsoft.Json.JsonConvert.SerializeObject(aSaveList.ToArray()));

                // Deletes go last, and each statement is run on its own ExecuteQuery call in list
                // order.
                aSqlList.AddRange(_DeletedSqlList);
                foreach (string sql in aSqlList)
                {
                    Common.DBController.ExecuteQuery(sql);
                }
            }
        }

        private void aAutoNumberGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Commits the edit as soon as a value changes, so the DataRow and the unbound sample
            // read the new value.
            aAutoNumberGridView.CloseEditor();
            aAutoNumberGridView.UpdateCurrentRow();
        }

        private void aValueGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Commits the spin-editor value at once, so the row is marked Modified and GetChanges
            // picks it up in SaveSetting.
            aValueGridView.CloseEditor();
            aValueGridView.UpdateCurrentRow();
        }

        private void aAutoNumberGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Each focus change rebinds the value grid to the newly focused group's cached table.
            RefreshAutoNumberValues();
        }

        private void aAutoNumberGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // sample is the only unbound column, so events for other columns are ignored.
            if(e.Column.FieldName == "sample")
            {
                DataRowView aItem = e.Row as DataRowView;
                if(aItem != null)
                {
                    string aSample = GetSample(aItem.Row);
                    e.Value = aSample;
                }
            }
        }

        public string GetSample(DataRow pRow)
        {
            // Uses today's date for both date arguments and false as the last argument;
            // aAddItem_Click makes the same call with true as the last argument.
            return Common.GetFormatNextNumber(pRow["group"].ToString(), pRow["format"].ToString(),
                        DateTime.Today, DateTime.Today, "today", true, "", false, false);
        }

        public void RefreshAutoNumberValues()
        {
            DataRow aRow = aAutoNumberGridView.GetFocusedDataRow();
            if (aRow != null)
            {
                string aGroup = aRow["group"].ToString();
                DataTable aValueTable = aRow["values"] as DataTable;
                // Queries only on the first visit to a group; later visits reuse the cached table,
                // so unsaved adds, deletes and edits survive moving between groups.
                if (aValueTable == null)
                {
                    aValueTable = Common.DBController.Fill(string.Format(
                        "select * from AutoNumber where auto_type = '{0}' order by auto_key desc, auto_next_value",
                        aGroup.Replace("'", "''")));
                    aRow["values"] = aValueTable;
                }
                aValueGrid.DataSource = new DataView(aValueTable);
            }
        }

        private void aAddItem_Click(object sender, EventArgs e)
        {
            // Makes sure the focused group's table is loaded before its "values" cell is read.
            RefreshAutoNumberValues();
            DataRow aRow = aAutoNumberGridView.GetFocusedDataRow();
            if (aRow != null)
            { 
                string aGroup = aRow["group"].ToString();
                string aFormat = aRow["format"].ToString();
                DataTable aValueTable = aRow["values"] as DataTable;
                if (aValueTable != null)
                {
                    // The key comes from the group's current format and today's date, so it
                    // changes with the date parts the format contains.
                    string aKey = Common.GetFormatNextNumber(aGroup, aFormat, DateTime.Today, DateTime.Today, "today", true, "", false, true);

                    DataView aValueView = new DataView(aValueTable);
                    // DataView.Find searches the sort key, so the sort must be set first; a key
                    // that already exists shows an error and adds nothing.
                    aValueView.Sort = "auto_key";
                    if (aValueView.Find(aKey) >= 0)
                    {
                        Common.ShowMessage("格式號碼已經存在！", MessageType.Error);
                    } else
                    {
                        DataRow newItem = aValueTable.NewRow();
                        // -1 marks the row for the insert branch in SaveSetting; a new key starts
                        // counting at 1.
                        newItem["_auto_id"] = -1;
                        newItem["auto_key"] = aKey;
                        newItem["auto_next_value"] = 1;
                        newItem["auto_type"] = aGroup;
                        aValueTable.Rows.Add(newItem);
                    }
                }
            }
        }

        private void aDeleteItem_Click(object sender, EventArgs e)
        {
            DataRow aRow = aValueGridView.GetFocusedDataRow();
            if (aRow != null)
            {
                string aName = aRow["auto_key"].ToString();
                if (Common.ShowMessage(string.Format("刪除格式號碼 [{0}]，是否確定刪除？", aName), MessageType.Warning) == System.Windows.Forms.DialogResult.OK)
                {
                    long aId = Convert.ToInt64(Common.GetValueByDefault(aRow, "_auto_id", -1));
                    // Only positive ids queue a delete; rows added in this session (-1), and any
                    // row with id 0, are removed from the table without SQL.
                    if (aId > 0)
                    {
                        _DeletedSqlList.Add(string.Format("delete from AutoNumber where _auto_id = {0}", aId));
                    }
                    // Rows.Remove drops the row outright rather than marking it Deleted, so
                    // GetChanges in SaveSetting never sees it.
                    aRow.Table.Rows.Remove(aRow);
                }
            }
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            // Saving happens first; setting DialogResult then closes the dialog, and FormClosing
            // sees OK and skips the prompt.
            SaveSetting();
            DialogResult = DialogResult.OK;
        }

        private void AutoNumberSetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a Windows shutdown the form closes without asking; any other close without
            // OK, including the Cancel button, asks first and cancels the close if the answer is
            // not OK.
            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                if (DialogResult != DialogResult.OK)
                {
                    if (Common.ShowMessage("修改的資料不會儲存，是否確定關閉？", MessageType.Warning) != System.Windows.Forms.DialogResult.OK)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void aEnabledEditor_Click(object sender, EventArgs e)
        {

        }
    }
}
