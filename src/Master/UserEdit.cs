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
    /// 員工管理: the [User] rows.
    /// </summary>
    public partial class UserEdit : UserControl
    {
        /// <summary>
        /// Null while the control holds a new user. Otherwise it is the row given to LoadData, and
        /// IsValid and SaveData read its _auto_id.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// A new control is blank, with an all-unchecked security tree and the user enabled. This
        /// is the same state ClearData restores.
        /// </summary>
        public UserEdit()
        {
            InitializeComponent();
            aSecurity.InitSecurity();
            aEnabled.Checked = true;
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aLogin.Text = pDataRow["usr_login"].ToString();
                aPassword.Text = pDataRow["usr_password"].ToString();
                aName.Text = pDataRow["usr_name"].ToString();
                // Only usr_printname is read through GetValue with a default of ""; the other
                // columns are read by indexer.
                aPrintName.Text = pDataRow.GetValue("usr_printname", "").ToString();
                // Only a stored 1 ticks the box. A DBNull here throws from Convert.ToInt32.
                aEnabled.Checked = Convert.ToInt32(pDataRow["usr_enabled"]) == 1;
                // The tree starts all unchecked from the constructor, so only the stored keys get ticked.
                aSecurity.LoadList(Convert.ToInt64(pDataRow["_auto_id"]));
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Returns to the state of a new user, CurrentDataRow included, so a later SaveData inserts
        /// rather than updates.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aLogin.Text = "";
            aPassword.Text = "";
            aName.Text = "";
            aPrintName.Text = "";
            aEnabled.Checked = true;
            aSecurity.InitSecurity();
        }

        /// <summary>
        /// The checks stop at the first failure, so at most one warning shows. IsNullOrEmpty does
        /// not trim, so a login or name of spaces passes.
        /// </summary>
        public bool IsValid()
        {
            bool lReturn = true;

            if (string.IsNullOrEmpty(aLogin.Text))
            {
                Common.ShowMessage("請輸入登入名稱！", MessageType.Warning);
                lReturn = false;
            }
            else if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入姓名！", MessageType.Warning);
                lReturn = false;
            }
            else if (Common.CheckDuplicateCode("User", "usr_login", aLogin.Text, CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"])))
            {
                Common.ShowMessage("登入名稱已經存在！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Writes the [User] row first, then its keys. pNewAutoID is set only after the row write
        /// succeeds. True needs both writes to succeed, and a failed key write leaves the row
        /// already saved.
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
                // A new user gets @6 (0) in both usr_issystem and usr_isin and @7 ("") in usr_ip.
                // The UPDATE below leaves those three columns as they are.
                lSql = @"INSERT INTO [User]
                               ([usr_login]
                               ,[usr_password]
                               ,[usr_name]
                               ,[usr_printname]
                               ,[usr_enabled]
                               ,[usr_issystem]
                               ,[usr_isin]
                               ,[usr_ip])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@6
                               ,@7)";
            }
            else
            {
                lSql = @"UPDATE [User]
                            SET [usr_login] = @1
                                ,[usr_password] = @2
                                ,[usr_name] = @3
                                ,[usr_printname] = @4
                                ,[usr_enabled] = @5
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the INSERT, the one case where ResultAutoID is
            // read after the execute.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aLogin.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aPassword.Text);
            lCommand.AddParameter("@3", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@4", System.Data.DbType.String, aPrintName.Text);
            lCommand.AddParameter("@5", System.Data.DbType.Int32, aEnabled.Checked ? 1 : 0);
            lCommand.AddParameter("@6", System.Data.DbType.Int32, 0);
            lCommand.AddParameter("@7", System.Data.DbType.String, "");

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                // A new row's id comes from the command and an edited row keeps its own.
                // SaveSecurity needs the id either way.
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
                lReturn = SaveSecurity(pNewAutoID);
            }

            return lReturn;
        }

        /// <summary>
        /// Replaces the user's UserSecurity rows with one row per checked key, in one transaction.
        /// </summary>
        public bool SaveSecurity(long pUserAutoID)
        {
            var lList = new System.Collections.Generic.List<CommandInfo>();
            // The delete goes first in the list. With no key checked the list holds only the
            // delete, and the user ends with no keys.
            var lDelete = new CommandInfo("delete from UserSecurity where uss_usr_auto_id = @0");
            lDelete.AddParameter("@0", System.Data.DbType.Int64, pUserAutoID);
            lList.Add(lDelete);
            foreach (string lKey in aSecurity.GetCheckedList())
            {
                var lInsert = new CommandInfo("insert into UserSecurity (uss_usr_auto_id, uss_key) values (@0, @1)");
                lInsert.AddParameter("@0", System.Data.DbType.Int64, pUserAutoID);
                lInsert.AddParameter("@1", System.Data.DbType.String, lKey);
                lList.Add(lInsert);
            }
            bool lReturn = Common.DBController.Execute(lList);
            // The logged-in user's own keys take effect at once.
            if (lReturn && Common.LoginUser != null && Common.LoginUser.ID == pUserAutoID)
                Common.RefreshUserSecurity();
            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the modal user list. The setup-user key is checked once for the buttons when the
        /// list opens and again on each row click, so a user without it can view the list but not
        /// edit.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select * from [User]
                                                                order by usr_login");
                lTable.Columns.Add("status", typeof(string));
                // Computed from usr_enabled: 1 shows 可用, any other value 停用. It feeds the 狀態
                // column added below.
                lTable.Columns["status"].Expression = "iif(usr_enabled=1,'可用','停用')";

                _Grid.SetDataTable(new DataView(lTable));
            };
            // Loads once now. The handler above is what every later ReloadData reruns after an
            // edit, add, delete or toggle.
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("登入名稱", "usr_login", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("姓名", "usr_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("列印名稱", "usr_printname", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("最後登入", "usr_last", 160, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Clicking a row opens the edit form directly, so it needs the same key check as
                // the buttons.
                if (!Common.CheckUserKey("setup-user")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (UserEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // The title comes from the caption of the button that opened the list, so sender
                // must be a memdb button.
                _ListForm.Text = ((button)sender).Caption;
                bool lAllowed = Common.CheckUserKey("setup-user");
                _ListForm.AddButton("加入", "add", Keys.F2, true, UserEdit.OnAdd, null, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, UserEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, UserEdit.OnDelete, null, lAllowed);
                // Flips usr_enabled of the selected row directly in the database, 1 to 0 and any
                // other value to 1, without going through IsValid or SaveData.
                _ListForm.AddButton("停用/可用", "edit", Keys.F5, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        long lAutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                        int lEnabled = Convert.ToInt32(_Grid.GetDataRow()["usr_enabled"]) == 1 ? 0 : 1;

                        var lCommand = new CommandInfo("update [User] set usr_enabled = @1 where _auto_id = @0");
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
        /// e.ContentControl must be the grid the list form holds. For anything else, this and the
        /// add and delete handlers do nothing.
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

                    // DeleteRecord gets two count queries over this id: Invoice rows that name the
                    // user, and this user when its login is admin. The keys are deleted only when
                    // it returns true.
                    if (Common.DeleteRecord("User", lAutoID,
                        "select count(*) from Invoice where inv_usr_auto_id = {0}",
                        "select count(*) from [User] where _auto_id = {0} and usr_login = 'admin'"))
                    {
                        // The user's keys go with the user.
                        var lCommand = new CommandInfo("delete from UserSecurity where uss_usr_auto_id = @0");
                        lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
                        Common.DBController.Execute(lCommand);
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
            var lContent = new UserEdit();
            // A null row skips LoadData, since the constructor already left the form blank.
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "員工管理";

                _ListForm.AddButton("全選", "edit", Keys.F5, true, (sender, e) =>
                {
                    lContent.aSecurity.CheckAll(true);
                });
                _ListForm.AddButton("全不選", "edit", Keys.F6, true, (sender, e) =>
                {
                    lContent.aSecurity.CheckAll(false);
                });
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, UserEdit.OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(lContent, true);

                // Only OnSaveData sets OK, after a successful save. Closing any other way returns
                // false and the caller skips its reload.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lReturn = true;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form. A failed check or save leaves the dialog
        /// open with the typed values.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            UserEdit lContent = e.ContentControl as UserEdit;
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
