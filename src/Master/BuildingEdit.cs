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
    /// 大廈資料: the Building rows the floor plans and contracts choose from.
    /// </summary>
    public partial class BuildingEdit : UserControl
    {
        public DataRow CurrentDataRow = null;

        public BuildingEdit()
        {
            InitializeComponent();
        }

        public void LoadData(DataRow pDataRow)
        {
            // A null row goes through ClearData, which sets CurrentDataRow back to null anyway.
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["blg_name"].ToString();
                aAddress.Text = pDataRow["blg_address"].ToString();
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Also drops CurrentDataRow, so the next SaveData inserts instead of updating the row that
        /// was loaded before.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aName.Text = "";
            aAddress.Text = "";
        }

        /// <summary>
        /// Only the name is required. A name of spaces alone passes, because IsNullOrEmpty does not
        /// trim.
        /// </summary>
        public bool IsValid()
        {
            bool lReturn = true;

            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Inserts when no row is loaded, otherwise updates by _auto_id. pNewAutoID is written only
        /// when Execute succeeds.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // _auto_id stays -1 for a new building, and -1 chooses the INSERT below.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [Building]
                               ([blg_name]
                               ,[blg_address]
                               ,[blg_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3)";
            }
            else
            {
                // blg_enabled is not touched, so editing a building keeps its current 停用/可用 state.
                lSql = @"UPDATE [Building]
                            SET [blg_name] = @1
                                ,[blg_address] = @2
                            WHERE _auto_id = @0";
            }

            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 goes to both statements but only the UPDATE reads it; @3 is read only by the
            // INSERT.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aAddress.Text);
            // A new building starts enabled; the enabled button below switches it.
            lCommand.AddParameter("@3", System.Data.DbType.Int32, 1);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lCommand.ResultAutoID;
            }

            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the building list as a modal dialog. sender must be a memdb button, since its
        /// Caption becomes the title.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Disabled buildings are listed too, sorted by name only; the 狀態 column tells them
                // apart.
                DataTable lTable = Common.DBController.Fill(@"select * from Building
                                                                order by blg_name");
                // status is computed inside this DataTable and never saved. It shows 可用 only when
                // blg_enabled is 1.
                lTable.Columns.Add("status", typeof(string));
                lTable.Columns["status"].Expression = "iif(blg_enabled=1,'可用','停用')";

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "blg_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("地址", "blg_address", 400, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Row clicks bypass the 更改 button, so the key is checked again on every click.
                if (!Common.CheckUserKey("setup-building")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (BuildingEdit.ShowEditForm(_Grid.GetDataRow()))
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
                _ListForm.Text = ((button)sender).Caption;
                // One key, setup-building, governs add, edit, delete, the enable toggle and row
                // clicks alike. It is read once, when the list opens.
                bool lAllowed = Common.CheckUserKey("setup-building");
                _ListForm.AddButton("加入", "add", Keys.F2, true, BuildingEdit.OnAdd, null, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, BuildingEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, BuildingEdit.OnDelete, null, lAllowed);
                _ListForm.AddButton("停用/可用", "edit", Keys.F5, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        long lAutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                        // The new state comes from the grid's copy of the row: 1 becomes 0, and
                        // any other value becomes 1.
                        int lEnabled = Convert.ToInt32(_Grid.GetDataRow()["blg_enabled"]) == 1 ? 0 : 1;

                        var lCommand = new CommandInfo("update Building set blg_enabled = @1 where _auto_id = @0");
                        lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
                        lCommand.AddParameter("@1", System.Data.DbType.Int32, lEnabled);
                        if (Common.DBController.Execute(lCommand))
                        {
                            Common.ShowMessage("狀態已經更改。", MessageType.Information);
                            // The reload brings the grid's blg_enabled back in line with the
                            // table, so the next toggle flips the stored value.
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

        /// <summary>
        /// The new building's id is not read back here; the grid only reloads.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                bool lReturn = ShowEditForm(null);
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

                    // A building still named by a floor plan, a contract or an address stays.
                    if (Common.DeleteRecord("Building", lAutoID,
                        "select count(*) from FloorPlan where flr_blg_auto_id = {0}",
                        "select count(*) from Flat where flat_blg_auto_id = {0}",
                        "select count(*) from FlatAddress where add_blg_auto_id = {0}"))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData has saved. A null row opens a blank form whose save
        /// inserts a new building.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new BuildingEdit();
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "大廈資料";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, BuildingEdit.OnSaveData, null);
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
        /// A failed check or save leaves DialogResult alone, so the dialog stays open and the user
        /// can retry.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            BuildingEdit lContent = e.ContentControl as BuildingEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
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
