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
    /// 費用項目設定: the [Account] rows.
    /// </summary>
    public partial class AccountEdit : UserControl
    {
        /// <summary>
        /// Null means the form is adding a new row.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public AccountEdit()
        {
            InitializeComponent();

            // Every account belongs to one AccountGroup, chosen here by its _auto_id.
            DataTable lGroupTable = Common.DBController.Fill("select * from AccountGroup order by _auto_id");
            aGroup.ValueMember = "_auto_id";
            aGroup.DisplayMember = "grp_name";
            aGroup.DataSource = lGroupTable;
            // Binding a DataSource selects the first row. Clearing it here stops a new account
            // from quietly taking the first group.
            aGroup.SelectedIndex = -1;
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aCode.Text = pDataRow["acc_code"].ToString();
                aName.Text = pDataRow["acc_name"].ToString();
                aOtherName.Text = pDataRow["acc_othername"].ToString();
                // A missing group gives -1. Unless some group has that _auto_id, the box stays
                // empty and IsValid asks for a group. The value is converted to long because an
                // int never equals a long when the value is matched.
                aGroup.SelectedValue = Convert.ToInt64(pDataRow.GetValue("acc_grp_auto_id", -1L));
                aDefault.SetValue(pDataRow.GetValue("acc_default", 0).ToString(), "n2");
                aFormat.Text = pDataRow["acc_format"].ToString();
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            aCode.Text = "";
            aName.Text = "";
            aOtherName.Text = "";
            aGroup.SelectedIndex = -1;
            aDefault.SetValue("0", "n2");
            aFormat.Text = "";
        }

        public bool IsValid()
        {
            bool lReturn = true;

            // The checks stop at the first empty field, so only one warning shows at a time. A
            // code made only of spaces counts as filled.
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
            else if (aGroup.SelectedValue == null)
            {
                Common.ShowMessage("請選擇類別！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // _auto_id stays -1 for a new row, and -1 chooses the INSERT below.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [Account]
                               ([acc_code]
                               ,[acc_name]
                               ,[acc_othername]
                               ,[acc_grp_auto_id]
                               ,[acc_default]
                               ,[acc_format])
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
                lSql = @"UPDATE [Account]
                            SET [acc_code] = @1
                                ,[acc_name] = @2
                                ,[acc_othername] = @3
                                ,[acc_grp_auto_id] = @4
                                ,[acc_default] = @5
                                ,[acc_format] = @6
                            WHERE _auto_id = @0";
            }

            // The last argument is true only for the INSERT, the one case where ResultAutoID is
            // read after a successful save.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is always added, though only the UPDATE uses it.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aCode.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@3", System.Data.DbType.String, aOtherName.Text);
            lCommand.AddParameter("@4", System.Data.DbType.Int64, Common.GetComboID(aGroup));
            lCommand.AddParameter("@5", System.Data.DbType.Decimal, aDefault.GetValue());
            lCommand.AddParameter("@6", System.Data.DbType.String, aFormat.Text);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                // On failure pNewAutoID keeps whatever the caller passed in.
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            }

            return lReturn;
        }

        /// <summary>
        /// Which accounts a listing shows: those of AccountGroup GroupAutoID (-1: every group).
        /// A new account starts in GroupAutoID, or in DefaultGroupAutoID when GroupAutoID is -1
        /// (-1 there too leaves the group for the user to choose).
        /// </summary>
        public class AccountTypeArgs : EventArgs
        {
            public AccountTypeArgs(long pGroupAutoID, long pDefaultGroupAutoID, AccountType pType)
            {
                this.GroupAutoID = pGroupAutoID;
                this.DefaultGroupAutoID = pDefaultGroupAutoID;
                this.Type = pType;
            }
            public long GroupAutoID = -1;
            public long DefaultGroupAutoID = -1;
            public AccountType Type = AccountType.Expense;
        }

        #region OnAction

        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            // The listing shows the accounts of one group, or of every group when GroupAutoID is -1.
            AccountTypeArgs lArgs = e.Args as AccountTypeArgs;
            // With no args, every group is shown, no group is preset for new accounts, and the
            // type is Expense.
            if (lArgs == null) lArgs = new AccountTypeArgs(-1, -1, AccountType.Expense);

            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select Account.*, AccountGroup.grp_name
                                                                from Account
                                                                left join AccountGroup on AccountGroup._auto_id = Account.acc_grp_auto_id
                                                                " + (lArgs.GroupAutoID > -1 ? "where Account.acc_grp_auto_id = @0 " : "") + @"
                                                                order by acc_code, acc_name", Common.DBController.GetParameter("@0", System.Data.DbType.Int64, lArgs.GroupAutoID));

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "acc_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("名稱", "acc_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("其他名稱", "acc_othername", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("類別", "grp_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("預設金額", "acc_default", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n2");
            _Grid.AddColumn("名稱格式", "acc_format", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // A row click checks the key again on every click. The buttons below take lAllowed
                // once, when the window opens.
                if (!Common.CheckUserKey("setup-exp")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (AccountEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // A button sender gives its caption as the title.
                _ListForm.Text = sender is button ? ((button)sender).Caption : "費用項目設定";
                bool lAllowed = Common.CheckUserKey("setup-exp");
                // Only Add gets lArgs, so a new account can start in the listing's group.
                _ListForm.AddButton("加入", "add", Keys.F2, true, AccountEdit.OnAdd, lArgs, lAllowed);
                _ListForm.AddButton("更改", "edit", Keys.F3, true, AccountEdit.OnEdit, null, lAllowed);
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, AccountEdit.OnDelete, null, lAllowed);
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
                AccountTypeArgs lArgs = e.Args as AccountTypeArgs;
                long lGroupAutoID = -1;
                // GroupAutoID wins when set. Otherwise DefaultGroupAutoID is used, and -1 for both
                // leaves the group empty.
                if (lArgs != null) lGroupAutoID = lArgs.GroupAutoID > -1 ? lArgs.GroupAutoID : lArgs.DefaultGroupAutoID;
                bool lReturn = ShowEditForm(null, lGroupAutoID);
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

                    // Each count query takes the account id at {0}. They count FlatExpense and
                    // FlatExtraInfo rows that point at this account. The grid reloads only when
                    // DeleteRecord returns true.
                    if (Common.DeleteRecord("Account", lAutoID,
                        "select count(*) from FlatExpense where exp_acc_auto_id = {0}",
                        "select count(*) from FlatExtraInfo where fex_acc_auto_id = {0}"))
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
        public static bool ShowEditForm(DataRow pDataRow, long pGroupAutoID = -1)
        {
            bool lReturn = false;
            var lContent = new AccountEdit();
            // A null row keeps the cleared fields set by the constructor. The group is preset only
            // for an id above -1.
            if (pDataRow != null) lContent.LoadData(pDataRow);
            else if (pGroupAutoID > -1) lContent.aGroup.SelectedValue = pGroupAutoID;

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "費用項目設定";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, AccountEdit.OnSaveData, null);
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
            AccountEdit lContent = e.ContentControl as AccountEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
                    long lAutoID = -1;
                    // The new id is not needed here; the listing reloads instead.
                    if (lContent.SaveData(ref lAutoID))
                    {
                        // On a modal form, setting DialogResult closes it. This is the only place
                        // the form gets OK, so ShowEditForm returns true only after a save.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion
    }
}
