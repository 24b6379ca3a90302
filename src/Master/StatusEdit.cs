using System;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;
using memdb;

namespace rental.Master
{
    /// <summary>
    /// 平面圖狀態設定: the [Status] rows.
    /// </summary>
    public partial class StatusEdit : UserControl
    {
        /// <summary>
        /// Null means the form holds a new row: SaveData then inserts instead of updating.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public StatusEdit()
        {
            InitializeComponent();
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["stat_name"].ToString();
                // The colour is stored as the Int32 from Color.ToArgb, alpha included, so FromArgb
                // gives back the same colour. Opaque colours are negative; White.ToArgb() is -1.
                aForeColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow.GetValue("stat_forecolor", System.Drawing.Color.Black.ToArgb())));
                aBackColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow.GetValue("stat_backcolor", System.Drawing.Color.White.ToArgb())));
                // The "f0" format shows the sort index with no decimals.
                aIndex.SetValue(pDataRow["stat_index"].ToString(), "f0");
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Uses the same defaults LoadData falls back to. Clearing CurrentDataRow makes the next
        /// SaveData an INSERT.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aName.Text = "";
            aForeColor.Color = System.Drawing.Color.Black;
            aBackColor.Color = System.Drawing.Color.White;
            aIndex.SetValue("0", "f0");
        }

        public bool IsValid()
        {
            bool lReturn = true;

            // Only an empty name is refused; a name of spaces passes.
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            // -1 marks a row not yet in the table and is tested twice below.
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // _auto_id stays -1 for a new row, and -1 chooses the INSERT below.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [Status]
                               ([stat_name]
                               ,[stat_forecolor]
                               ,[stat_backcolor]
                               ,[stat_index]
                               ,[stat_type]
                               ,[stat_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6)";
            }
            else
            {
                lSql = @"UPDATE [Status]
                            SET [stat_name] = @1
                                ,[stat_forecolor] = @2
                                ,[stat_backcolor] = @3
                                ,[stat_index] = @4
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the INSERT, the one case in which ResultAutoID
            // is read after Execute.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is always added, though only the UPDATE uses it.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@2", System.Data.DbType.Int32, aForeColor.Color.ToArgb());
            lCommand.AddParameter("@3", System.Data.DbType.Int32, aBackColor.Color.ToArgb());
            lCommand.AddParameter("@4", System.Data.DbType.Int32, Convert.ToInt32(aIndex.GetValue()));
            // The type is set once, when the row is added from the listing of that type.
            lCommand.AddParameter("@5", System.Data.DbType.Int32, (int)CurrentType);
            // New rows start enabled. The UPDATE writes neither @5 nor @6, so an edit keeps the
            // row's type and enabled flag; only the F5 button of the listing changes stat_enabled.
            lCommand.AddParameter("@6", System.Data.DbType.Int32, 1);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                // An update hands back the id it already had.
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            }

            return lReturn;
        }

        /// <summary>
        /// The stat_type a new row is saved with.
        /// </summary>
        public StatusType CurrentType = StatusType.FloorPlan;

        /// <summary>
        /// A preset sets both colours together; either can still be changed on its own afterwards.
        /// </summary>
        private void aPresetColorControl_ColorClicked(object sender, General.PresetColorControl.ColorClickedArgs e)
        {
            aForeColor.Color = e.ForeColor;
            aBackColor.Color = e.BackColor;
        }

        #region OnAction

        public static void OnShowListing(StatusType pType)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Only rows of the type being listed are shown, in stat_index order, with ties
                // broken by name.
                DataTable lTable = Common.DBController.Fill(@"select * from Status where stat_type = @0
                                                                order by stat_index, stat_name", Common.DBController.GetParameter("@0", System.Data.DbType.Int32, (int)pType));
                lTable.Columns.Add("status", typeof(string));
                // The computed column is added to every fresh table the reload fills. It shows
                // enabled text for stat_enabled = 1 and disabled text for any other value.
                lTable.Columns["status"].Expression = "iif(stat_enabled=1,'可用','停用')";

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "stat_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("排序", "stat_index", 80, null, DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // The key is checked again on every click, because a row click opens the editor
                // without going through the buttons.
                if (!Common.CheckUserKey("setup-floorstatus")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (StatusEdit.ShowEditForm(_Grid.GetDataRow()))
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
                _ListForm.Text = "平面圖狀態設定";
                bool lAllowed = Common.CheckUserKey("setup-floorstatus");
                // Only the add button is given pType; OnAdd reads it back from e.Args.
                _ListForm.AddButton("加入", "add", Keys.F2, true, StatusEdit.OnAdd, pType, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, StatusEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, StatusEdit.OnDelete, null, lAllowed);
                _ListForm.AddButton("停用/可用", "edit", Keys.F5, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        long lAutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                        // Flips 1 to 0. Any other value becomes 1.
                        int lEnabled = Convert.ToInt32(_Grid.GetDataRow()["stat_enabled"]) == 1 ? 0 : 1;

                        var lCommand = new CommandInfo("update [Status] set stat_enabled = @1 where _auto_id = @0");
                        lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
                        lCommand.AddParameter("@1", System.Data.DbType.Int32, lEnabled);
                        if (Common.DBController.Execute(lCommand))
                        {
                            Common.ShowMessage("狀態已經更改。", MessageType.Information);
                            _Grid.ReloadData();
                        }
                    }
                }, null, lAllowed);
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
                // The listing hands its status type over as the button's argument.
                StatusType lType = e.Args is StatusType ? (StatusType)e.Args : StatusType.FloorPlan;
                bool lReturn = ShowEditForm(null, lType);
                if (lReturn) lGrid.ReloadData();
            }
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);

                    // The id is put into {0} of the count query, which counts the StatusDetails
                    // rows that point at this status.
                    if (Common.DeleteRecord("Status", lAutoID,
                        "select count(*) from StatusDetails where std_stat_auto_id = {0}"))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData has saved. A null row opens a blank form whose save
        /// inserts a new row.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, StatusType pType = StatusType.FloorPlan)
        {
            bool lReturn = false;
            var lContent = new StatusEdit();
            lContent.CurrentType = pType;
            lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "平面圖狀態設定";

                _ListForm.AddButton("說明", "help", Keys.F1);
                // OnSaveData finds the StatusEdit through e.ContentControl. It is the only handler
                // here that sets DialogResult.OK.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, StatusEdit.OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(lContent, true);

                // Closing by the close button or without a save leaves lReturn false, so the
                // caller does not reload.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lReturn = true;
                }
            }

            return lReturn;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            StatusEdit lContent = e.ContentControl as StatusEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
                    // The new id is not used here; callers reload the grid instead.
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                    {
                        // Setting DialogResult on the modal form ends its ShowDialog. A failed
                        // save leaves the form open with what was typed.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion
    }
}
