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
    /// 合約類別設定: the [ContractType] rows.
    /// </summary>
    public partial class ContractTypeEdit : UserControl
    {
        /// <summary>
        /// Null while adding. SaveData reads _auto_id from this row to choose between UPDATE and
        /// INSERT.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ContractTypeEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null row goes through ClearData, which also resets CurrentDataRow, so the next save
        /// inserts.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                // DBNull.ToString() gives an empty string, so NULL text columns show as blank
                // boxes.
                aCode.Text = pDataRow["cot_code"].ToString();
                aName.Text = pDataRow["cot_name"].ToString();
                aRemark.Text = pDataRow["cot_remark"].ToString();
                // The colour columns allow NULL; a missing colour shows the defaults.
                aForeColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow.GetValue("cot_forecolor", System.Drawing.Color.Black.ToArgb())));
                aBackColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow.GetValue("cot_backcolor", System.Drawing.Color.White.ToArgb())));
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Black on white matches the fallback LoadData uses when a colour column is NULL.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aCode.Text = "";
            aName.Text = "";
            aRemark.Text = "";
            aForeColor.Color = System.Drawing.Color.Black;
            aBackColor.Color = System.Drawing.Color.White;
        }

        /// <summary>
        /// Checks the code before the name and warns only about the first empty one. False means
        /// nothing may be saved.
        /// </summary>
        public bool IsValid()
        {
            bool lReturn = true;

            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入編號！", MessageType.Warning);
                lReturn = false;
            }
            else if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Returns the Execute result. pNewAutoID is written only on success: the new row's
        /// ResultAutoID after an insert, or the existing id after an update. On failure it keeps
        /// the caller's value.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // _auto_id stays -1 for a new row, and -1 chooses the INSERT below.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [ContractType]
                               ([cot_code]
                               ,[cot_name]
                               ,[cot_remark]
                               ,[cot_forecolor]
                               ,[cot_backcolor]
                               ,[cot_enabled])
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
                // cot_enabled is not set here, so editing a type keeps the state set by the 停用/可用
                // button.
                lSql = @"UPDATE [ContractType]
                            SET [cot_code] = @1
                                ,[cot_name] = @2
                                ,[cot_remark] = @3
                                ,[cot_forecolor] = @4
                                ,[cot_backcolor] = @5
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the INSERT, the one case where ResultAutoID is
            // read afterwards.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // Added for both statements, but only the UPDATE's WHERE refers to @0.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aCode.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@3", System.Data.DbType.String, aRemark.Text);
            // Colours are stored as signed ARGB ints. Opaque white (0xFFFFFFFF) is -1 and opaque
            // black (0xFF000000) is -16777216.
            lCommand.AddParameter("@4", System.Data.DbType.Int32, aForeColor.Color.ToArgb());
            lCommand.AddParameter("@5", System.Data.DbType.Int32, aBackColor.Color.ToArgb());
            // A new type starts enabled; the enabled button in the listing switches it.
            lCommand.AddParameter("@6", System.Data.DbType.Int32, 1);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            }

            return lReturn;
        }

        /// <summary>
        /// A preset sets both colours together and overwrites any colours picked by hand.
        /// </summary>
        private void aPresetColorControl_ColorClicked(object sender, General.PresetColorControl.ColorClickedArgs e)
        {
            aForeColor.Color = e.ForeColor;
            aBackColor.Color = e.BackColor;
        }

        #region OnAction

        /// <summary>
        /// The sender must be a button, because its Caption becomes the form title. Reloading goes
        /// through ReloadDataRequest, so every ReloadData re-queries the table.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select * from ContractType
                                                                order by cot_code, cot_name");
                // The status column is computed from cot_enabled on each load. Only 1 reads as 可用,
                // and any other value shows 停用.
                lTable.Columns.Add("status", typeof(string));
                lTable.Columns["status"].Expression = "iif(cot_enabled=1,'可用','停用')";

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "cot_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("名稱", "cot_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "cot_remark", 300, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            // The key is checked on every click, whereas the buttons take lAllowed once when the
            // list opens.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (!Common.CheckUserKey("setup-contracttype")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ContractTypeEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // Read once as the listing opens and passed to the add, edit, delete and toggle
                // buttons.
                bool lAllowed = Common.CheckUserKey("setup-contracttype");
                _ListForm.AddButton("加入", "add", Keys.F2, true, ContractTypeEdit.OnAdd, null, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, ContractTypeEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, ContractTypeEdit.OnDelete, null, lAllowed);
                // Flips 1 to 0 and any other value to 1, then writes at once without asking. The
                // grid reloads only if the update succeeds.
                _ListForm.AddButton("停用/可用", "edit", Keys.F5, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        long lAutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                        int lEnabled = Convert.ToInt32(_Grid.GetDataRow()["cot_enabled"]) == 1 ? 0 : 1;

                        var lCommand = new CommandInfo("update [ContractType] set cot_enabled = @1 where _auto_id = @0");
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

        /// <summary>
        /// Does nothing unless the content is a grid with a selected row. The grid reloads only
        /// when ShowEditForm reports a save.
        /// </summary>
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

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);

                    // The query counts Flat rows that use this type, with {0} taking the id.
                    if (Common.DeleteRecord("ContractType", lAutoID,
                        "select count(*) from Flat where flat_cot_auto_id = {0}"))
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
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new ContractTypeEdit();
            lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "合約類別設定";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, ContractTypeEdit.OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(lContent, true);

                // OK comes only from OnSaveData after a successful save. 關閉 closes without it, so
                // false is returned.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lReturn = true;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Validates, then saves. A failed check or save leaves the dialog open. Setting OK on the
        /// main form ends ShowDialog in ShowEditForm with OK.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ContractTypeEdit lContent = e.ContentControl as ContractTypeEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
                    // The new id is not needed here because the caller reloads the grid.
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
