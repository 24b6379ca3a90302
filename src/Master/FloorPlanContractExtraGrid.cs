/*
 * Edits the extra charge lines of a floor plan contract in an editable grid and stores them in the
 * FlatExtraInfo table. InitGrid builds the in-memory MainDataTable and binds the grid to it,
 * InitCombo fills the unit and account pickers, and LoadData appends the stored rows for one flat
 * and Group. Edits, additions and removals change only MainDataTable and RemoveList until SaveData
 * runs. SaveData then updates or inserts each row and finally calls DeleteData to remove the rows
 * that were queued in RemoveList. InitGridItem should run before LoadData and SaveData, because
 * both read Group and SaveData also reads Key and IsExp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using memdb;

namespace rental.Master
{
    public partial class FloorPlanContractExtraGrid : UserControl
    {
        /// <summary>
        /// Prefix for the fex_key values that SaveData writes, followed by each row's position. For
        /// example, Key "X" gives "X0", "X1" and so on.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// True only while the constructor is setting up the grid.
        /// </summary>
        public bool Loading = false;
        /// <summary>
        /// Written to fex_isexp as 1 when true and 0 when false.
        /// </summary>
        public bool IsExp { get; set; } = false;
        /// <summary>
        /// Selects which stored rows LoadData reads, and is written to fex_group on every save.
        /// </summary>
        public int Group { get; set; } = 0;
        /// <summary>
        /// Rows shown in the grid, bound through a DataView. InitGrid replaces this with a new
        /// table, so any reference to an older instance stops tracking the grid.
        /// </summary>
        public DataTable MainDataTable = new DataTable();
        /// <summary>
        /// _auto_id values of stored rows removed in the grid. They are deleted from the database
        /// only when SaveData calls DeleteData.
        /// </summary>
        public List<long> RemoveList = new List<long>();

        public FloorPlanContractExtraGrid()
        {
            // Loading is raised only after InitializeComponent, so it covers the grid setup below
            // and not the designer code.
            InitializeComponent();
            Loading = true;

            Common.InitGridControl(aMainGrid, Common.GetFont(14f, FontStyle.Regular), false);
            // The account lookup's drop-down shows only the account name column.
            Common.AddNewColumn(arepAccountName.View, "項目", "acc_name", -1, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.SetApperance(arepAccountName.View, Common.GetFont(14f, FontStyle.Regular));

            Common.SetApperance(arepUnit.AppearanceDropDown, Common.GetFont(14f, System.Drawing.FontStyle.Regular));

            InitGrid();
            // These options are set after InitGrid, so they apply on top of whatever the column
            // setup configured.
            aMainGridView.OptionsView.ColumnAutoWidth = false;
            aMainGridView.OptionsView.ShowFooter = true;
            aMainGridView.OptionsBehavior.Editable = true;
            aMainGridView.OptionsSelection.EnableAppearanceFocusedCell = true;

            Loading = false;
        }

        public void InitGrid()
        {
            // Defines the columns of the in-memory table. _auto_id is the database id, where -1 or
            // below means the row has not been stored yet. use_qty and fixed_enddate hold booleans
            // here, although they are stored as 0 or 1.
            MainDataTable = new DataTable();
            MainDataTable.Columns.Add("_auto_id", typeof(long));
            MainDataTable.Columns.Add("key", typeof(string));
            MainDataTable.Columns.Add("acc_auto_id", typeof(long));
            MainDataTable.Columns.Add("amount_name", typeof(string));
            MainDataTable.Columns.Add("price", typeof(decimal));
            MainDataTable.Columns.Add("qty", typeof(decimal));
            MainDataTable.Columns.Add("amount", typeof(decimal));
            MainDataTable.Columns.Add("unit", typeof(string));
            MainDataTable.Columns.Add("text2", typeof(string));
            MainDataTable.Columns.Add("start_date", typeof(DateTime));
            MainDataTable.Columns.Add("end_date", typeof(DateTime));
            MainDataTable.Columns.Add("use_qty", typeof(bool));
            MainDataTable.Columns.Add("fixed_enddate", typeof(bool));

            Common.AddNewColumn(aMainGridView, "項目", "acc_auto_id", 130, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aMainGridView, "價錢", "price", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far, true);
            Common.AddNewColumn(aMainGridView, "數目", "qty", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(aMainGridView, "單位", "unit", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "總數", "amount", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(aMainGridView, "自訂名稱", "text2", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(aMainGridView, "開始日期", "start_date", 150, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "結束日期", "end_date", 150, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            // use_qty and fixed_enddate get no repository editor below. Their cells use whatever
            // editor the grid picks for a bool column.
            Common.AddNewColumn(aMainGridView, "顯示數目", "use_qty", 100, DevExpress.Utils.FormatType.None, "",DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "自訂日期", "fixed_enddate", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);

            // The grid binds to a DataView over MainDataTable, so rows added to or removed from
            // the table show up in the grid directly.
            aMainGrid.DataSource = new DataView(MainDataTable);
            aMainGridView.Columns[ "acc_auto_id" ].ColumnEdit = arepAccountName;
            aMainGridView.Columns[ "price" ].ColumnEdit = arepPrice;
            aMainGridView.Columns[ "qty" ].ColumnEdit = arepQty;
            aMainGridView.Columns[ "unit" ].ColumnEdit = arepUnit;
            aMainGridView.Columns[ "amount" ].ColumnEdit = arepTotal;
            aMainGridView.Columns[ "start_date" ].ColumnEdit = arepDate;
            aMainGridView.Columns[ "end_date" ].ColumnEdit = arepDate;

            // Sorting and filtering are turned off on every column. This keeps the displayed order
            // the same as the table order, and SaveData turns that order into fex_index.
            aMainGridView.Columns.ForEach(_Column =>
            {
                _Column.OptionsColumn.AllowEdit = true;
                _Column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                _Column.OptionsFilter.AllowAutoFilter = false;
                _Column.OptionsFilter.AllowFilter = false;
            });
        }

        public void LoadData(long pFlatAutoID)
        {
            // Reads the rows for one flat and the current Group, sorted by fex_index, which
            // SaveData set from the row positions. Rows are appended to MainDataTable without
            // clearing it first.
            DataTable dt = Common.DBController.Fill(String.Format("select * from FlatExtraInfo where fex_flat_auto_id = {0} and fex_group = {1} order by fex_index", pFlatAutoID, Group));
            if (dt.Rows.Count > 0)
            {
                aMainGrid.BeginUpdate();
                foreach (DataRow _dr in dt.Rows)
                {
                    DataRow MainRow = MainDataTable.NewRow();
                    string key = _dr["fex_key"].ToString();

                    MainRow["_auto_id"] = Convert.ToInt64(_dr["_auto_id"]);
                    MainRow["key"] = _dr["fex_key"].ToString();
                    // A missing account becomes -1, which matches the blank entry that InitCombo
                    // puts at the top of the account list.
                    MainRow["acc_auto_id"] = Convert.ToInt64(_dr.GetValue("fex_acc_auto_id", -1));
                    MainRow["amount_name"] = _dr["fex_amountname"].ToString();
                    MainRow["price"] = Convert.ToDecimal(_dr.GetValue("fex_price", 0));
                    MainRow["qty"] = Convert.ToDecimal(_dr.GetValue("fex_qty", 0));
                    // The grid's amount column is loaded from fex_amount. fex_total is not read
                    // here.
                    MainRow["amount"] = Convert.ToDecimal(_dr.GetValue("fex_amount", 0));
                    MainRow["unit"] = _dr.GetValue("fex_unit", "月").ToString();
                    MainRow["text2"] = _dr["fex_text2"].ToString();
                    // The flags are stored as integers, and only the value 1 counts as true. A
                    // null becomes false, unlike aAdd_Click, which starts use_qty as true.
                    MainRow["use_qty"] = Convert.ToInt32(_dr.GetValue("fex_use_qty", 0)) == 1;
                    MainRow["fixed_enddate"] = Convert.ToInt32(_dr.GetValue("fex_use_enddate", 0)) == 1;
                    // Null dates are left as DBNull, so the date editor shows its NullText.
                    if (!_dr.IsNull("fex_startdate")) MainRow["start_date"] = Convert.ToDateTime(_dr["fex_startdate"]);
                    if (!_dr.IsNull("fex_enddate")) MainRow["end_date"] = Convert.ToDateTime(_dr["fex_enddate"]);
                    MainDataTable.Rows.Add(MainRow);
                }
                aMainGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Sets the values that LoadData and SaveData use to filter, key and tag rows.
        /// </summary>
        public void InitGridItem(string pKey, int pCount, bool pIsExp, int pGroup)
        {
            Key = pKey;
            IsExp = pIsExp;
            Group = pGroup;
        }

        public void SetReadonly(bool pReadonly)
        {
            aAdd.Enabled = !pReadonly;
            aDelete.Enabled = !pReadonly;
            aMainGridView.OptionsBehavior.Editable = !pReadonly;
        }

        /// <summary>
        /// Sets every row's _auto_id to -1, so the next SaveData inserts all rows as new records
        /// instead of updating the ones they were loaded from.
        /// </summary>
        public void Clone()
        {
            if (MainDataTable != null)
            {
                foreach (DataRow row in MainDataTable.Rows)
                {
                    row["_auto_id"] = -1;
                }
            }
        }

        public bool SaveData(long pFlatAutoID)
        {
            bool result = false;
            DataTable dt = Common.DBController.Fill(String.Format("select * from FlatExtraInfo where fex_flat_auto_id = {0}", pFlatAutoID));

            DataView dv = new DataView(dt);
            dv.Sort = "fex_key";
            bool IsNew = true;
            string sql = "";
            int index = 0;

            foreach (DataRow _dr in MainDataTable.Rows)
            {
                // An _auto_id above 0 updates the existing record. Anything else, including -1
                // from aAdd_Click or Clone, is inserted.
                long auto_id = Convert.ToInt64(_dr.GetValue("_auto_id", -1));
                long acc_auto_id = Convert.ToInt64(_dr.GetValue("acc_auto_id", -1));
                string key = _dr["key"].ToString();
                string amount_name = _dr["amount_name"].ToString();
                decimal price = Convert.ToDecimal(_dr.GetValue("price", 0));
                decimal qty = Convert.ToDecimal(_dr.GetValue("qty", 0));
                decimal total = Convert.ToDecimal(_dr.GetValue("amount", 0));
                string unit = _dr["unit"].ToString();
                string text2 = _dr["text2"].ToString();
                int use_qty = Convert.ToBoolean(_dr.GetValue("use_qty", false)) ? 1 : 0;
                int use_enddate = Convert.ToBoolean(_dr.GetValue("fixed_enddate", false)) ? 1 : 0;
                DateTime? start_date = null;
                DateTime? end_date = null;

                // The key is rebuilt from Key and the row's position, and the key held in the row
                // is ignored. For example, with Key "K", the third row is saved as "K2".
                key = string.Format("{0}{1}", Key, index);
                if (!_dr.IsNull("start_date")) start_date = Convert.ToDateTime(_dr[ "start_date" ]);
                if (!_dr.IsNull("end_date")) end_date = Convert.ToDateTime(_dr[ "end_date" ]);

                if (auto_id > 0)
                {
                    // The UPDATE statement doesn't use @1 or @2, so fex_flat_auto_id and fex_key
                    // stay as they were for existing rows. Only the INSERT sets them.
                    sql = @"update [FlatExtraInfo] set
                                       [fex_type] = @3
                                       ,[fex_index] = @4
                                       ,[fex_price] = @5
                                       ,[fex_qty] = @6
                                       ,[fex_total] = @7
                                       ,[fex_amount] = @8
                                       ,[fex_amountname] = @9
                                       ,[fex_text1] = @10
                                       ,[fex_text2] = @11
                                       ,[fex_text3] = @12
                                        ,[fex_startdate] = @13
                                        ,[fex_enddate] = @14
                                        ,[fex_isexp] = @15
                                        ,[fex_acc_auto_id] = @16
                                        ,[fex_group] = @17
                                        ,[fex_unit] = @18
                                        ,[fex_use_qty] = @19
                                        ,[fex_use_enddate] = @20
                                where _auto_id = " + auto_id.ToString();
                }
                else
                {
                    sql = @"INSERT INTO [FlatExtraInfo]
                                       ([fex_flat_auto_id]
                                       ,[fex_key]
                                       ,[fex_type]
                                       ,[fex_index]
                                       ,[fex_price]
                                       ,[fex_qty]
                                       ,[fex_total]
                                       ,[fex_amount]
                                       ,[fex_amountname]
                                       ,[fex_text1]
                                       ,[fex_text2]
                                       ,[fex_text3]
                                        ,[fex_startdate]
                                        ,[fex_enddate]
                                        ,[fex_isexp]
                                        ,[fex_acc_auto_id]
                                        ,[fex_group]
                                        ,[fex_unit]
                                        ,[fex_use_qty]
                                        ,[fex_use_enddate])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5
                                       ,@6
                                       ,@7
                                       ,@8
                                       ,@9
                                       ,@10
                                       ,@11
                                       ,@12
                                        ,@13
                                        ,@14
                                        ,@15
                                        ,@16
                                        ,@17
                                        ,@18
                                        ,@19
                                        ,@20)";
                }

                CommandInfo cmd = new CommandInfo(sql);
                cmd.AddParameter("@1", DbType.Int64, pFlatAutoID);
                cmd.AddParameter("@2", DbType.String, key);
                cmd.AddParameter("@3", DbType.Int32, 3);
                // index is bound first and then incremented, so rows are numbered 0, 1, 2 in table
                // order. That is the order LoadData reads them back in.
                cmd.AddParameter("@4", DbType.Int32, index++);
                cmd.AddParameter("@5", DbType.Decimal, price);
                // qty is a decimal but is bound as an Int32 parameter.
                cmd.AddParameter("@6", DbType.Int32, qty);
                // fex_total is always written as 0. The computed total goes into fex_amount (@8).
                cmd.AddParameter("@7", DbType.Decimal, 0);
                cmd.AddParameter("@8", DbType.Decimal, total);
                cmd.AddParameter("@9", DbType.String, amount_name);
                cmd.AddParameter("@10", DbType.String, "");
                cmd.AddParameter("@11", DbType.String, text2);
                cmd.AddParameter("@12", DbType.String, "");
                // A null date is bound as DBNull.Value so the column is stored as NULL.
                if (start_date == null) cmd.AddParameter("@13", DbType.DateTime, DBNull.Value);
                else cmd.AddParameter("@13", DbType.DateTime, start_date.Value);
                if (end_date == null) cmd.AddParameter("@14", DbType.DateTime, DBNull.Value);
                else cmd.AddParameter("@14", DbType.DateTime, end_date.Value);

                cmd.AddParameter("@15", DbType.Int32, IsExp ? 1 : 0);
                cmd.AddParameter("@16", DbType.Int64, acc_auto_id);
                cmd.AddParameter("@17", DbType.Int32, Group);
                cmd.AddParameter("@18", DbType.String, unit);
                cmd.AddParameter("@19", DbType.Int32, use_qty);
                cmd.AddParameter("@20", DbType.Int32, use_enddate);

                // result is overwritten on every row, so it reports only the last statement. With
                // no rows, it stays false.
                result = Common.DBController.Execute(cmd);
                if (cmd.ResultAutoID > 0)
                {
                }
            }

            // Deletions run only after all updates and inserts have been done.
            DeleteData();
            return result;
        }

        /// <summary>
        /// Deletes each queued record with an _auto_id above 0. RemoveList is not emptied here, and
        /// the results of the deletes are not checked.
        /// </summary>
        public void DeleteData()
        {
            foreach (long auto_id in RemoveList)
            {
                if (auto_id > 0)
                {
                    bool result = Common.DBController.ExecuteQuery(string.Format("delete from FlatExtraInfo where _auto_id = {0} ", auto_id));
                }
            }
        }

        public void InitCombo()
        {
            string s_unit = Common.GetSetting("extra_unit", "");
            // Splitting on both CR and LF and dropping empty entries gives one item per non-blank
            // line. For example, "月\r\n\r\n年" gives "月" and "年". The items are appended to any
            // already in the list.
            string[] ss = s_unit.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            arepUnit.Items.AddRange(ss);

            string command = "select * from [Account] order by acc_code, acc_name";
            DataTable dt = Common.DBController.Fill(command);
            // Inserts a blank row with _auto_id -1 at the top. Rows whose acc_auto_id is -1 then
            // show an empty name instead of an unmatched value.
            DataRow row = dt.NewRow();
            row[ "_auto_id" ] = -1;
            row[ "acc_name" ] = "";
            dt.Rows.InsertAt(row, 0);

            arepAccountName.DataSource = new DataView(dt);
            arepAccountName.DisplayMember = "acc_name";
            arepAccountName.ValueMember = "_auto_id";
        }

        private void aMainGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Commits the edit to the DataRow before the row's other columns are read or changed
            // below.
            aMainGridView.UpdateCurrentRow();
            aMainGridView.CloseEditor();

            if (e.Column.FieldName == "acc_auto_id")
            {
                // Copies the chosen account's name into amount_name, a column that is not shown in
                // the grid, so that it is saved as fex_amountname.
                DataRowView drv = arepAccountName.GetRowByKeyValue(e.Value) as DataRowView;
                if (drv != null)
                {
                    DataRow row = aMainGridView.GetDataRow(e.RowHandle);
                    if (row != null)
                    {
                        row[ "amount_name" ] = drv[ "acc_name" ];
                    }
                }
            }
            else if(e.Column.FieldName == "price" || e.Column.FieldName == "qty")
            {
                DataRow row = aMainGridView.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    // Recalculates the total whenever price or qty changes, with a missing value
                    // counting as 0. For example, 12.50 × 3 = 37.50. A total typed in by hand is
                    // overwritten the next time price or qty changes.
                    row[ "amount" ] = Convert.ToDecimal(row.GetValue("price", 0)) * Convert.ToDecimal(row.GetValue("qty", 0));
                }
            }
        }

        private void aAdd_Click(object sender, EventArgs e)
        {
            // A new row gets _auto_id -1 so SaveData inserts it. Its key is left empty because
            // SaveData regenerates it. The dates stay null.
            DataRow row = MainDataTable.NewRow();
            row[ "_auto_id" ] = -1;
            row[ "key" ] = "";
            row[ "acc_auto_id" ] = -1;
            row[ "amount_name" ] = "";
            row[ "price" ] = 0;
            row[ "qty" ] = 0;
            row[ "amount" ] = 0;
            row[ "unit" ] = "月";
            row[ "text2" ] = "";
            row[ "use_qty" ] = true;
            row[ "fixed_enddate" ] = false;

            MainDataTable.Rows.Add(row);
        }

        private void aDelete_Click(object sender, EventArgs e)
        {
            // Acts on the focused row only. If no row is focused, nothing happens.
            DataRow row = aMainGridView.GetFocusedDataRow();
            if (row != null)
            {
                long auto_id = Convert.ToInt64(row.GetValue("_auto_id", -1));
                if (auto_id > 0)
                {
                    // Looks for FloorPlanExpense rows that point to this line and are linked to an
                    // invoice (flx_inv_auto_id > 0).
                    string sql = string.Format(@"select FloorPlanExpense.*, Invoice.inv_code from FloorPlanExpense 
                                                    left join Invoice on Invoice._auto_id = FloorPlanExpense.flx_inv_auto_id
                                                    where flx_fex_auto_id = {0} 
                                                    and flx_inv_auto_id > 0", auto_id);
                    DataTable dt = Common.DBController.Fill(sql);
                    if (dt.Rows.Count > 0)
                    {
                        // Shows the first matching invoice code and blocks the removal, so a line
                        // that has already been invoiced cannot be deleted.
                        Common.ShowMessage(string.Format("此項目已付款︰{0}", dt.Rows[0]["inv_code"]), EvlaViaCore.General.Message.MessageType.Error);
                        return;
                    }
                    // Stored rows are only queued here. The database record stays until SaveData
                    // runs DeleteData.
                    RemoveList.Add(auto_id);
                }
                // A row that was never stored (_auto_id ≤ 0) is simply dropped from the table.
                MainDataTable.Rows.Remove(row);
            }
        }
    }
}
