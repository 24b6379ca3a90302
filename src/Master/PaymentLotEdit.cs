using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// 付款資料: a PaymentLot (plot_date) and its FlatPayment lines (flp_pay_auto_id = the lot),
    /// each line a payment of one flat under one chart-of-account item, from one bank.
    /// </summary>
    public partial class PaymentLotEdit : UserControl
    {
        /// <summary>
        /// Null for a new lot; SaveData reads its _auto_id to choose between INSERT and UPDATE.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// The lot's lines, bound to aLines. It stays null until LoadData runs, and everything that
        /// reads it depends on LoadData having run.
        /// </summary>
        DataTable LineTable = null;

        public PaymentLotEdit()
        {
            InitializeComponent();

            // A new lot starts on the date GetSystemDateTime returns, with the time cut off;
            // LoadData replaces it with plot_date when the row has one.
            aDate.Value = Common.DBController.GetSystemDateTime().Date;
            // Columns are built here, before any DataSource is set. With AutoGenerateColumns off
            // in the designer, these are the only columns the grid shows.
            AddLineColumns();
            aLines.CellValueChanged += aLines_CellValueChanged;
            // Removing a line changes the sum but raises no CellValueChanged, so the total is
            // refreshed here as well.
            aLines.RowsRemoved += (sender, e) => { RefreshTotal(); };
            // A line whose flat, account or bank id has no entry in its list shows an empty cell.
            aLines.DataError += (sender, e) => { e.ThrowException = false; };
        }

        void AddLineColumns()
        {
            // The three lists are read once, when the control is built. A flat, account or bank
            // added while the dialog is open does not appear in them.
            DataTable lFlatTable = Common.DBController.Fill("select _auto_id, flat_code from Flat order by flat_code");
            DataTable lCOATable = Common.DBController.Fill("select _auto_id, coa_name from ChartOfAccount order by coa_name");
            DataTable lBankTable = Common.DBController.Fill(string.Format("select _auto_id, lst_name from Listings where lst_type = {0} order by lst_index, lst_name", (int)ListingType.Bank));
            // A line may have no bank: -1, as the mortgage lines have.
            DataRow lNoBank = lBankTable.NewRow();
            lNoBank["_auto_id"] = -1L;
            lNoBank["lst_name"] = "";
            // Inserted at 0 so the empty choice heads the list. Its -1 matches the default that
            // LoadData gives flp_bank_auto_id.
            lBankTable.Rows.InsertAt(lNoBank, 0);

            aLines.Columns.Add(NewComboColumn("編號", "flp_flat_auto_id", lFlatTable, "flat_code", 120));
            aLines.Columns.Add(NewComboColumn("會計科目", "flp_coa_auto_id", lCOATable, "coa_name", 150));
            aLines.Columns.Add(NewComboColumn("銀行/現金", "flp_bank_auto_id", lBankTable, "lst_name", 120));
            aLines.Columns.Add(NewTextColumn("日期", "flp_date", 110, "yyyy/MM/dd"));
            aLines.Columns.Add(NewTextColumn("金額", "flp_amount", 100, Common.PriceFormat));
            aLines.Columns.Add(NewTextColumn("利息", "flp_interest", 100, Common.PriceFormat));
            var lTotal = NewTextColumn("總數", "flp_total", 100, Common.PriceFormat);
            // Read-only because aLines_CellValueChanged sets it from amount plus interest.
            lTotal.ReadOnly = true;
            aLines.Columns.Add(lTotal);
            aLines.Columns.Add(NewTextColumn("備註", "flp_remark", 200, ""));
        }

        /// <summary>
        /// Binds the column to pField by _auto_id while showing pDisplayField. LineComboCell does
        /// the id-to-name mapping itself.
        /// </summary>
        static DataGridViewComboBoxColumn NewComboColumn(string pCaption, string pField, DataTable pTable, string pDisplayField, int pWidth)
        {
            var lColumn = new DataGridViewComboBoxColumn();
            lColumn.CellTemplate = new LineComboCell();
            lColumn.HeaderText = pCaption;
            lColumn.DataPropertyName = pField;
            lColumn.Name = pField;
            lColumn.DataSource = pTable;
            lColumn.ValueMember = "_auto_id";
            lColumn.DisplayMember = pDisplayField;
            lColumn.Width = pWidth;
            return lColumn;
        }

        /// <summary>
        /// A combo cell that shows, opens on and saves by the names of its list. Mono's own cell
        /// shows the raw id, opens on the list's first row and hands back the name as the value.
        /// </summary>
        class LineComboCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// A linear search that compares the string form of a field; the first match wins.
            /// Comparing strings lets an Int64 -1 match an id that the list holds as another
            /// integer type. A null or DBNull value matches only a row whose field is the empty
            /// string.
            /// </summary>
            DataRow FindRow(string pField, object pValue)
            {
                foreach (DataRow lRow in ((DataTable)DataSource).Rows)
                {
                    if (lRow[pField].ToString() == Convert.ToString(pValue)) return lRow;
                }
                return null;
            }

            /// <summary>
            /// An id missing from the list shows as an empty cell, not as the raw number.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                DataRow lRow = FindRow(ValueMember, value);
                return lRow == null ? "" : lRow[DisplayMember];
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
            {
                // Two rows with the same name both parse to the first one's id. An empty choice
                // gives DBNull for flats and accounts, which IsValid rejects, but -1 for banks,
                // because the no-bank row's name is empty.
                DataRow lRow = FindRow(DisplayMember, formattedValue);
                return lRow == null ? DBNull.Value : lRow[ValueMember];
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                // The base call creates and fills the editing combo, so the selection can only be
                // set after it. FindStringExact returns -1 for text not in the list, which leaves
                // nothing selected.
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ComboBox lCombo = (ComboBox)DataGridView.EditingControl;
                lCombo.SelectedIndex = lCombo.FindStringExact(Convert.ToString(initialFormattedValue));
            }
        }

        static DataGridViewTextBoxColumn NewTextColumn(string pCaption, string pField, int pWidth, string pFormat)
        {
            var lColumn = new DataGridViewTextBoxColumn();
            lColumn.HeaderText = pCaption;
            lColumn.DataPropertyName = pField;
            lColumn.Name = pField;
            lColumn.Width = pWidth;
            lColumn.DefaultCellStyle.Format = pFormat;
            return lColumn;
        }

        /// <summary>
        /// Loads the lot's lines into LineTable and binds the grid. It runs for a null row too,
        /// because this is what creates LineTable for a new lot.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            long lAutoID = -1;
            if (pDataRow != null)
            {
                lAutoID = Convert.ToInt64(pDataRow["_auto_id"]);
                if (!pDataRow.IsNull("plot_date")) aDate.Value = Convert.ToDateTime(pDataRow["plot_date"]);
            }

            // For a new lot @0 is -1 and the @0 > -1 test returns no rows, but the result still
            // carries FlatPayment's columns.
            var lQuery = new CommandInfo("select * from FlatPayment where flp_pay_auto_id = @0 and @0 > -1 order by flp_date, _auto_id");
            lQuery.AddParameter("@0", DbType.Int64, lAutoID);
            Common.DBController.Execute(lQuery);
            // If Execute yields no table, the 1=0 query gives the same columns with no rows.
            LineTable = lQuery.ResultDataTable ?? Common.DBController.Fill("select * from FlatPayment where 1=0");
            // Zero defaults keep the sums and conversions off DBNull for a line with only some
            // figures typed. The bank's -1 is the no-bank entry.
            LineTable.Columns["flp_amount"].DefaultValue = 0m;
            LineTable.Columns["flp_interest"].DefaultValue = 0m;
            LineTable.Columns["flp_total"].DefaultValue = 0m;
            LineTable.Columns["flp_bank_auto_id"].DefaultValue = -1L;
            LineTable.Columns["flp_remark"].DefaultValue = "";
            // Each new line takes the lot date as it stands when the line is added. Lines already
            // present keep their own date if aDate changes later.
            LineTable.TableNewRow += (sender, e) =>
            {
                e.Row["flp_date"] = aDate.Value.Date;
            };
            aLines.DataSource = LineTable;
            RefreshTotal();
        }

        void aLines_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header.
            if (e.RowIndex < 0) return;
            string lField = aLines.Columns[e.ColumnIndex].DataPropertyName;
            if (lField == "flp_amount" || lField == "flp_interest")
            {
                DataRowView lRow = aLines.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (lRow != null)
                {
                    // Empty figures count as zero: an amount of 1000 with interest 25 gives a
                    // total of 1025.
                    lRow["flp_total"] = Convert.ToDecimal(memdb.main.GetValue(lRow.Row, "flp_amount", 0m)) + Convert.ToDecimal(memdb.main.GetValue(lRow.Row, "flp_interest", 0m));
                }
                RefreshTotal();
            }
        }

        void RefreshTotal()
        {
            // RowsRemoved can fire before LoadData has built LineTable.
            if (LineTable == null) return;
            decimal lTotal = 0;
            foreach (DataRow lRow in LineTable.Rows)
            {
                // A deleted row's current values cannot be read, and its amount no longer counts.
                if (lRow.RowState == DataRowState.Deleted) continue;
                lTotal += Convert.ToDecimal(memdb.main.GetValue(lRow, "flp_total", 0m));
            }
            aTotal.Text = lTotal.ToString(Common.PriceFormat);
        }

        public bool IsValid()
        {
            bool lReturn = true;
            // Commits the cell being typed into its row first. Without this, the last value typed
            // is neither checked nor saved.
            aLines.EndEdit();
            // The line in hand holds its typed values as proposed ones until its row edit ends.
            aLines.BindingContext[LineTable].EndCurrentEdit();

            // Stops at the first incomplete line and shows one warning. Bank, amount and remark
            // are not required, and a lot with no lines passes.
            foreach (DataRow lRow in LineTable.Rows)
            {
                if (lRow.RowState == DataRowState.Deleted) continue;
                if (lRow.IsNull("flp_flat_auto_id"))
                {
                    Common.ShowMessage("請選擇編號！", MessageType.Warning);
                    lReturn = false;
                    break;
                }
                else if (lRow.IsNull("flp_coa_auto_id"))
                {
                    Common.ShowMessage("請選擇會計科目！", MessageType.Warning);
                    lReturn = false;
                    break;
                }
                else if (lRow.IsNull("flp_date"))
                {
                    Common.ShowMessage("請輸入日期！", MessageType.Warning);
                    lReturn = false;
                    break;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Writes the lot first, because a new lot's id is needed as flp_pay_auto_id on its lines,
        /// then sends all line changes together. pNewAutoID is set only when both writes succeed.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;

            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            CommandInfo lCommand;
            if (lAutoID == -1)
            {
                lCommand = new CommandInfo(@"INSERT INTO [PaymentLot]
                               ([plot_date])
                         VALUES
                               (@1)", EvlaViaCore.Database.CommandType.Text, true);
            }
            else
            {
                lCommand = new CommandInfo(@"UPDATE [PaymentLot]
                            SET [plot_date] = @1
                            WHERE _auto_id = @0");
            }
            // @0 is bound for both statements; the INSERT leaves it unused.
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", DbType.DateTime, aDate.Value.Date);

            lReturn = Common.DBController.Execute(lCommand);
            if (!lReturn) return false;
            // ResultAutoID is read only after the INSERT, the command built with its third
            // argument true.
            if (lAutoID == -1) lAutoID = lCommand.ResultAutoID;

            // The lines go in one transaction: added rows are inserted under this lot, changed
            // rows updated and removed rows deleted.
            var lList = new List<CommandInfo>();
            foreach (DataRow lRow in LineTable.Rows)
            {
                // A line added and then removed before saving leaves the table altogether, so only
                // lines read from the database arrive here as Deleted.
                if (lRow.RowState == DataRowState.Deleted)
                {
                    var lDelete = new CommandInfo("delete from [FlatPayment] where _auto_id = @0");
                    // A deleted row's current version cannot be read, so its id comes from the
                    // Original version.
                    lDelete.AddParameter("@0", DbType.Int64, Convert.ToInt64(lRow["_auto_id", DataRowVersion.Original]));
                    lList.Add(lDelete);
                }
                else if (lRow.RowState == DataRowState.Added)
                {
                    // flp_eve_auto_id is -1 for every line entered here; the UPDATE below does not
                    // touch it.
                    var lInsert = new CommandInfo(@"INSERT INTO [FlatPayment]
                           ([flp_flat_auto_id]
                           ,[flp_coa_auto_id]
                           ,[flp_date]
                           ,[flp_amount]
                           ,[flp_interest]
                           ,[flp_total]
                           ,[flp_pay_auto_id]
                           ,[flp_remark]
                           ,[flp_eve_auto_id]
                           ,[flp_bank_auto_id])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8
                           ,-1
                           ,@9)");
                    AddLineParameters(lInsert, lRow, lAutoID);
                    lList.Add(lInsert);
                }
                else if (lRow.RowState == DataRowState.Modified)
                {
                    // flp_pay_auto_id is set again on update, always to this lot.
                    var lUpdate = new CommandInfo(@"UPDATE [FlatPayment]
                            SET [flp_flat_auto_id] = @1
                                ,[flp_coa_auto_id] = @2
                                ,[flp_date] = @3
                                ,[flp_amount] = @4
                                ,[flp_interest] = @5
                                ,[flp_total] = @6
                                ,[flp_pay_auto_id] = @7
                                ,[flp_remark] = @8
                                ,[flp_bank_auto_id] = @9
                            WHERE _auto_id = @0");
                    lUpdate.AddParameter("@0", DbType.Int64, Convert.ToInt64(lRow["_auto_id"]));
                    AddLineParameters(lUpdate, lRow, lAutoID);
                    lList.Add(lUpdate);
                }
            }

            lReturn = Common.DBController.Execute(lList);

            if (lReturn)
            {
                // AcceptChanges makes every line Unchanged and drops the deleted ones, so a second
                // save in the same dialog sends only the edits made after it.
                LineTable.AcceptChanges();
                pNewAutoID = lAutoID;
            }

            return lReturn;
        }

        /// <summary>
        /// The flat, account and date are converted without a null check; OnSaveData has IsValid
        /// check them first. The total is worked out again from amount and interest instead of read
        /// from flp_total, so the stored total always equals their sum. A DBNull remark becomes an
        /// empty string.
        /// </summary>
        static void AddLineParameters(CommandInfo pCommand, DataRow pRow, long pLotAutoID)
        {
            decimal lAmount = Convert.ToDecimal(memdb.main.GetValue(pRow, "flp_amount", 0m));
            decimal lInterest = Convert.ToDecimal(memdb.main.GetValue(pRow, "flp_interest", 0m));
            pCommand.AddParameter("@1", DbType.Int64, Convert.ToInt64(pRow["flp_flat_auto_id"]));
            pCommand.AddParameter("@2", DbType.Int64, Convert.ToInt64(pRow["flp_coa_auto_id"]));
            pCommand.AddParameter("@3", DbType.DateTime, Convert.ToDateTime(pRow["flp_date"]));
            pCommand.AddParameter("@4", DbType.Decimal, lAmount);
            pCommand.AddParameter("@5", DbType.Decimal, lInterest);
            pCommand.AddParameter("@6", DbType.Decimal, lAmount + lInterest);
            pCommand.AddParameter("@7", DbType.Int64, pLotAutoID);
            pCommand.AddParameter("@8", DbType.String, pRow["flp_remark"].ToString());
            pCommand.AddParameter("@9", DbType.Int64, Convert.ToInt64(memdb.main.GetValue(pRow, "flp_bank_auto_id", -1L)));
        }

        #region OnAction

        /// <summary>
        /// One row per lot. The left join keeps lots that have no lines, with a count of 0 and a
        /// total of 0 from isnull. Newest date comes first, then newest id.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select PaymentLot._auto_id, PaymentLot.plot_date
                                                                , count(FlatPayment._auto_id) as line_count
                                                                , isnull(sum(FlatPayment.flp_total),0) as total
                                                                from PaymentLot
                                                                left join FlatPayment on FlatPayment.flp_pay_auto_id = PaymentLot._auto_id
                                                                group by PaymentLot._auto_id, PaymentLot.plot_date
                                                                order by PaymentLot.plot_date desc, PaymentLot._auto_id desc");
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("付款日期", "plot_date", 120, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
            _Grid.AddColumn("項目數", "line_count", 80, typeof(int), DataGridViewContentAlignment.MiddleRight, "f0");
            _Grid.AddColumn("總數", "total", 120, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // A row click opens the editor, so it checks the edit key itself.
                if (!Common.CheckUserKey("acc-payment-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (PaymentLotEdit.ShowEditForm(_Grid.GetDataRow()))
                    {
                        _Grid.ReloadData();
                    }
                }
            };

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 800;
                _ListForm.Height = 600;
                _ListForm.Text = ((button)sender).Caption;
                // Add, edit and delete each have their own key.
                _ListForm.AddButton("加入", "add", Keys.F2, true, PaymentLotEdit.OnAdd, null, Common.CheckUserKey("acc-payment-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, PaymentLotEdit.OnEdit, null, Common.CheckUserKey("acc-payment-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, PaymentLotEdit.OnDelete, null, Common.CheckUserKey("acc-payment-delete"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);

                _ListForm.ShowDialog();
            }
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    bool lReturn = ShowEditForm(lDataRow);
                    if (lReturn) lGrid.ReloadData();
                }
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                bool lReturn = ShowEditForm(null);
                if (lReturn) lGrid.ReloadData();
            }
        }

        /// <summary>
        /// The lot goes with its lines, in one transaction.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);

                    if (Common.ShowMessage("是否確定刪除記錄？", MessageType.Question) == DialogResult.OK)
                    {
                        var lLines = new CommandInfo("delete from [FlatPayment] where flp_pay_auto_id = @0");
                        lLines.AddParameter("@0", DbType.Int64, lAutoID);
                        var lLot = new CommandInfo("delete from [PaymentLot] where _auto_id = @0");
                        lLot.AddParameter("@0", DbType.Int64, lAutoID);
                        if (Common.DBController.Execute(new List<CommandInfo>() { lLines, lLot }))
                        {
                            lGrid.ReloadData();
                        }
                    }
                }
            }
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new PaymentLotEdit();
            // LoadData runs even for a null row, because it creates LineTable, which the grid,
            // IsValid, SaveData and OnAddLine all use.
            lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "付款資料";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("加入", "add", Keys.F2, false, PaymentLotEdit.OnAddLine, null);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, PaymentLotEdit.OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(lContent, true);

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lReturn = true;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// A new line, in place of the grid's new row: under Mono that row adds two rows to a bound
        /// table each time it is entered.
        /// </summary>
        public static void OnAddLine(object sender, ButtonClickArgs e)
        {
            PaymentLotEdit lContent = e.ContentControl as PaymentLotEdit;
            if (lContent != null)
            {
                // NewRow raises TableNewRow, which gives the line the lot date; the defaults set
                // in LoadData fill in the rest.
                lContent.LineTable.Rows.Add(lContent.LineTable.NewRow());
                // The table is bound unsorted and the grid has no new-row placeholder, so the last
                // grid row is the line just added.
                lContent.aLines.CurrentCell = lContent.aLines.Rows[lContent.aLines.Rows.Count - 1].Cells[0];
                lContent.aLines.Focus();
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            PaymentLotEdit lContent = e.ContentControl as PaymentLotEdit;
            if (lContent != null)
            {
                // When IsValid fails the dialog stays open with the lines as they were typed.
                if (lContent.IsValid())
                {
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                    {
                        // Setting DialogResult closes the modal form and makes ShowEditForm return
                        // true.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion
    }
}
