using System;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// 車輛管理: the Flat rows of one EventType (flat_type), for cars the plate (flat_code), its
    /// owner, its space (the floor plan the listings join on) and the period, paid type and rent
    /// that fee generation reads.
    /// </summary>
    public partial class FlatEdit : UserControl
    {
        public DataRow CurrentDataRow = null;

        public EventType Type { get; set; }

        public FlatEdit()
        {
            InitializeComponent();
            // Type only reaches the INSERT (@11). ShowEditForm overwrites this Car default right
            // after construction.
            Type = EventType.Car;

            aOwner.ValueMember = "_auto_id";
            aOwner.DisplayMember = "own_name";
            aOwner.DataSource = Common.DBController.Fill("select _auto_id, own_name from Owner order by own_name");

            aFloorPlan.ValueMember = "_auto_id";
            aFloorPlan.DisplayMember = "flr_caption";
            aFloorPlan.DataSource = Common.DBController.Fill("select _auto_id, flr_caption from FloorPlan order by flr_index, flr_caption");

            var lPaidTable = new DataTable();
            lPaidTable.Columns.Add("_auto_id", typeof(int));
            lPaidTable.Columns.Add("name", typeof(string));
            // The list holds every PaidType value. Its integer value is what gets stored in
            // flat_paidtype.
            foreach (PaidType lType in Enum.GetValues(typeof(PaidType)))
            {
                lPaidTable.Rows.Add(new object[] { (int)lType, Common.GetPaidTypeCaption(lType) });
            }
            aPaidType.ValueMember = "_auto_id";
            aPaidType.DisplayMember = "name";
            aPaidType.DataSource = lPaidTable;

            // Every new control starts from the ClearData defaults. LoadData then overwrites only
            // the fields whose columns are not null.
            ClearData();
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aCode.Text = pDataRow["flat_code"].ToString();
                // A null owner id is read as -1 before being selected.
                aOwner.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "flat_own_auto_id", -1L));
                aFloorPlan.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "flat_flr_auto_id", -1L));
                // A null start or end date leaves the picker at the ClearData default rather than
                // clearing it.
                if (!pDataRow.IsNull("flat_startdate")) aStartDate.Value = Convert.ToDateTime(pDataRow["flat_startdate"]);
                if (!pDataRow.IsNull("flat_enddate")) aEndDate.Value = Convert.ToDateTime(pDataRow["flat_enddate"]);
                // A null paid type shows as Monthly, matching the default SaveData writes.
                aPaidType.SelectedValue = Convert.ToInt32(memdb.main.GetValue(pDataRow, "flat_paidtype", (int)PaidType.Monthly));
                aRent.SetValue(pDataRow["flat_rental_size1"].ToString(), "n2");
                aRemark.Text = pDataRow["flat_remark"].ToString();
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            // With no current row, the next SaveData inserts instead of updating.
            CurrentDataRow = null;
            DateTime lToday = Common.DBController.GetSystemDateTime().Date;
            aCode.Text = "";
            aOwner.SelectedIndex = -1;
            aFloorPlan.SelectedIndex = -1;
            aStartDate.Value = lToday;
            // The default period is one year inclusive. A start on the 1st ends on the last day of
            // the previous month, one year later.
            aEndDate.Value = lToday.AddYears(1).AddDays(-1);
            aPaidType.SelectedValue = (int)PaidType.Monthly;
            aRent.SetValue("0", "n2");
            aRemark.Text = "";
        }

        /// <summary>
        /// Checks stop at the first failure, so only one warning shows. Owner and rent are not
        /// checked here.
        /// </summary>
        public bool IsValid()
        {
            bool lReturn = true;

            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入車牌！", MessageType.Warning);
                lReturn = false;
            }
            else if (aFloorPlan.SelectedValue == null)
            {
                Common.ShowMessage("請選擇車位！", MessageType.Warning);
                lReturn = false;
            }
            else if (aEndDate.Value.Date < aStartDate.Value.Date)
            {
                Common.ShowMessage("結束日期不能早於開始日期！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // The existing row's _auto_id decides the statement. -1 means insert.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                // Only an insert sets flat_type, flat_enabled = 1 and flat_date. flat_timestamp
                // gets the same moment as flat_lastupdate (@9).
                lSql = @"INSERT INTO [Flat]
                               ([flat_code]
                               ,[flat_own_auto_id]
                               ,[flat_flr_auto_id]
                               ,[flat_startdate]
                               ,[flat_enddate]
                               ,[flat_paidtype]
                               ,[flat_rental_size1]
                               ,[flat_remark]
                               ,[flat_lastupdate]
                               ,[flat_usr_auto_id]
                               ,[flat_type]
                               ,[flat_enabled]
                               ,[flat_date]
                               ,[flat_timestamp])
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
                               ,1
                               ,@12
                               ,@9)";
            }
            else
            {
                // An update leaves flat_type, flat_enabled, flat_date and flat_timestamp as they
                // were.
                lSql = @"UPDATE [Flat]
                            SET [flat_code] = @1
                                ,[flat_own_auto_id] = @2
                                ,[flat_flr_auto_id] = @3
                                ,[flat_startdate] = @4
                                ,[flat_enddate] = @5
                                ,[flat_paidtype] = @6
                                ,[flat_rental_size1] = @7
                                ,[flat_remark] = @8
                                ,[flat_lastupdate] = @9
                                ,[flat_usr_auto_id] = @10
                            WHERE _auto_id = @0";
            }

            // The time comes from Common.DBController, so lastupdate, timestamp and flat_date
            // share one clock reading.
            DateTime lNow = Common.DBController.GetSystemDateTime();
            // The third argument is true only for the insert, the one case whose new id is read
            // back from ResultAutoID.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is added for both statements, although only the UPDATE refers to it.
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", DbType.String, aCode.Text);
            // With no owner selected, -1 is written to flat_own_auto_id.
            lCommand.AddParameter("@2", DbType.Int64, Common.GetComboID(aOwner, -1));
            lCommand.AddParameter("@3", DbType.Int64, Common.GetComboID(aFloorPlan, -1));
            lCommand.AddParameter("@4", DbType.DateTime, aStartDate.Value.Date);
            lCommand.AddParameter("@5", DbType.DateTime, aEndDate.Value.Date);
            lCommand.AddParameter("@6", DbType.Int32, aPaidType.SelectedValue == null ? (int)PaidType.Monthly : Convert.ToInt32(aPaidType.SelectedValue));
            lCommand.AddParameter("@7", DbType.Decimal, aRent.GetValue());
            lCommand.AddParameter("@8", DbType.String, aRemark.Text);
            lCommand.AddParameter("@9", DbType.DateTime, lNow);
            lCommand.AddParameter("@10", DbType.Int64, Common.LoginUser.ID);
            lCommand.AddParameter("@11", DbType.Int32, (int)Type);
            lCommand.AddParameter("@12", DbType.DateTime, lNow.Date);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                // pNewAutoID changes only when Execute succeeds.
                pNewAutoID = lCommand.ResultAutoID;
            }

            return lReturn;
        }

        #region OnAction

        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            // The permission keys are built from the lower-cased enum name plus "-add", "-edit" or
            // "-delete".
            string lKey = pType.ToString().ToLower();
            memdb.controls.grid _Grid = new memdb.controls.grid();

            // The handler is attached before the first ReloadData so that the initial load goes
            // through it too.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                var lQuery = new CommandInfo(@"select Flat.*, [Owner].own_name, FloorPlan.flr_caption
                                                from Flat
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                where Flat.flat_type = @0
                                                order by Flat.flat_code");
                lQuery.AddParameter("@0", DbType.Int32, (int)pType);
                Common.DBController.Execute(lQuery);
                // A query with no result table still binds an empty view, so the grid stays
                // usable.
                DataTable lTable = lQuery.ResultDataTable ?? new DataTable();
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("車主", "own_name", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("車位", "flr_caption", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("開始日期", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
            _Grid.AddColumn("結束日期", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
            _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("備註", "flat_remark", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Editing by row click needs the same "-edit" permission as the edit button.
                if (!Common.CheckUserKey(lKey + "-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (FlatEdit.ShowEditForm(_Grid.GetDataRow(), pType))
                    {
                        _Grid.ReloadData();
                    }
                }
            };

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // sender must be a memdb button, or this cast throws.
                _ListForm.Text = ((button)sender).Caption;
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) =>
                {
                    if (FlatEdit.ShowEditForm(null, pType)) _Grid.ReloadData();
                }, null, Common.CheckUserKey(lKey + "-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        if (FlatEdit.ShowEditForm(_Grid.GetDataRow(), pType)) _Grid.ReloadData();
                    }
                }, null, Common.CheckUserKey(lKey + "-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, FlatEdit.OnDelete, null, Common.CheckUserKey(lKey + "-delete"));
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

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            // The grid is found through e.ContentControl, which works because it is added as the
            // form's content below.
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);

                    // A record with receivables, payments or payment lines stays.
                    if (Common.DeleteRecord("Flat", lAutoID
                        , "select count(*) from FlatExpense where exp_flat_auto_id = {0}"
                        , "select count(*) from Invoice where inv_flat_auto_id = {0}"
                        , "select count(*) from FlatPayment where flp_flat_auto_id = {0}"))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        public static bool ShowEditForm(DataRow pDataRow, EventType pType)
        {
            bool lReturn = false;
            var lContent = new FlatEdit();
            lContent.Type = pType;
            // Without a row, the constructor's ClearData defaults stand, and saving will insert.
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = Common.GetEventCaption(pType);

                _ListForm.AddButton("說明", "help", Keys.F1);
                // Save does not close the form itself. OnSaveData sets DialogResult.OK on the main
                // form, which ends ShowDialog with OK.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, FlatEdit.OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(lContent, true);

                // Only a successful save returns true and makes callers reload their grid. Closing
                // returns false.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lReturn = true;
                }
            }

            return lReturn;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            FlatEdit lContent = e.ContentControl as FlatEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
                    // The new id is collected but not used further.
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion
    }
}
