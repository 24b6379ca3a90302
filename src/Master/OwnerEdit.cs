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
    /// 業主資料: the [Owner] rows.
    /// </summary>
    public partial class OwnerEdit : UserControl
    {
        /// <summary>
        /// Null while the form edits a new owner; SaveData reads _auto_id from it to choose between
        /// INSERT and UPDATE.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public OwnerEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the boxes from an [Owner] row and keeps the row for SaveData. A null row clears
        /// every box, the same as ClearData.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow.GetValue("own_name", "").ToString();
                aOtherName.Text = pDataRow.GetValue("own_othername", "").ToString();
                aOtherName2.Text = pDataRow.GetValue("own_othername2", "").ToString();
                aContact.Text = pDataRow.GetValue("own_contact", "").ToString();
                aTel.Text = pDataRow.GetValue("own_tel", "").ToString();
                aFax.Text = pDataRow.GetValue("own_fax", "").ToString();
                aEmail.Text = pDataRow.GetValue("own_email", "").ToString();
                aAddress.Text = pDataRow.GetValue("own_address", "").ToString();
                aBank.Text = pDataRow.GetValue("own_bank", "").ToString();
                aFPS.Text = pDataRow.GetValue("own_fps", "").ToString();
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            // Dropping the row as well as the text makes the next SaveData insert a new owner
            // rather than overwrite the last one shown.
            CurrentDataRow = null;
            aName.Text = "";
            aOtherName.Text = "";
            aOtherName2.Text = "";
            aContact.Text = "";
            aTel.Text = "";
            aFax.Text = "";
            aEmail.Text = "";
            aAddress.Text = "";
            aBank.Text = "";
            aFPS.Text = "";
        }

        /// <summary>
        /// Only the name box is required. IsNullOrEmpty lets a name made of spaces through, and the
        /// other nine fields may all be empty.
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
        /// Writes the ten boxes to [Owner]. On success pNewAutoID is the new row's id after an
        /// INSERT, or the existing id after an UPDATE; on failure it is left as the caller passed
        /// it.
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
                lSql = @"INSERT INTO [Owner]
                               ([own_name]
                               ,[own_othername]
                               ,[own_othername2]
                               ,[own_contact]
                               ,[own_tel]
                               ,[own_fax]
                               ,[own_email]
                               ,[own_address]
                               ,[own_bank]
                               ,[own_fps])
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
                               ,@10)";
            }
            else
            {
                lSql = @"UPDATE [Owner]
                            SET [own_name] = @1
                                ,[own_othername] = @2
                                ,[own_othername2] = @3
                                ,[own_contact] = @4
                                ,[own_tel] = @5
                                ,[own_fax] = @6
                                ,[own_email] = @7
                                ,[own_address] = @8
                                ,[own_bank] = @9
                                ,[own_fps] = @10
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the INSERT, the one case whose ResultAutoID is
            // read after Execute.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is bound for both statements; only the UPDATE's WHERE uses it, so the INSERT
            // ignores the -1.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aOtherName.Text);
            lCommand.AddParameter("@3", System.Data.DbType.String, aOtherName2.Text);
            lCommand.AddParameter("@4", System.Data.DbType.String, aContact.Text);
            lCommand.AddParameter("@5", System.Data.DbType.String, aTel.Text);
            lCommand.AddParameter("@6", System.Data.DbType.String, aFax.Text);
            lCommand.AddParameter("@7", System.Data.DbType.String, aEmail.Text);
            lCommand.AddParameter("@8", System.Data.DbType.String, aAddress.Text);
            lCommand.AddParameter("@9", System.Data.DbType.String, aBank.Text);
            lCommand.AddParameter("@10", System.Data.DbType.String, aFPS.Text);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            }

            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the owner list as a modal dialog. The reload handler reruns the query every time,
        /// so ReloadData after an add, edit or delete shows the table as it now is, sorted by
        /// own_name.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select * from Owner
                                                                order by own_name");

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("英文名稱", "own_name", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("中文名稱", "own_othername", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電郵", "own_email", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("地址", "own_address", 300, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // A row click opens the editor just as the edit button does, so it checks the same
                // key itself.
                if (!Common.CheckUserKey("setup-owner")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (OwnerEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // One key, setup-owner, governs add, edit and delete alike.
                bool lAllowed = Common.CheckUserKey("setup-owner");
                _ListForm.AddButton("加入", "add", Keys.F2, true, OwnerEdit.OnAdd, null, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OwnerEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OwnerEdit.OnDelete, null, lAllowed);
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

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);

                    // The count query looks for FloorPlan rows that still refer to this owner
                    // through flr_own_auto_id. The grid reloads only when DeleteRecord reports
                    // true.
                    if (Common.DeleteRecord("Owner", lAutoID,
                        "select count(*) from FloorPlan where flr_own_auto_id = {0}"))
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
            var lContent = new OwnerEdit();
            // A new OwnerEdit already has empty boxes and a null CurrentDataRow, so a null row
            // needs no LoadData.
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "業主資料";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OwnerEdit.OnSaveData, null);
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

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            OwnerEdit lContent = e.ContentControl as OwnerEdit;
            if (lContent != null)
            {
                // When IsValid fails the dialog stays open after its warning, with what was typed
                // still in the boxes.
                if (lContent.IsValid())
                {
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                    {
                        // Setting DialogResult on the modal form closes it, and ShowEditForm then
                        // returns true.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion
    }
}
