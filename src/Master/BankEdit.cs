using System;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// 銀行/現金資料: the Listings rows of type Bank, which FlatPayment lines name in
    /// flp_bank_auto_id.
    /// </summary>
    public partial class BankEdit : UserControl
    {
        /// <summary>
        /// Null means the form is adding a new bank. Otherwise SaveData takes _auto_id from this
        /// row to pick the UPDATE.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public BankEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fields from a Listings row. A null row blanks them, resets the order to 0 and
        /// makes the next save an INSERT.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["lst_name"].ToString();
                aOtherName.Text = pDataRow["lst_othername"].ToString();
                aIndex.SetValue(pDataRow["lst_index"].ToString(), "f0");
            }
            else
            {
                aName.Text = "";
                aOtherName.Text = "";
                aIndex.SetValue("0", "f0");
            }
        }

        /// <summary>
        /// Only the name is required. A name of spaces alone passes, because IsNullOrEmpty does not
        /// trim. The warning is shown here, so callers just stop on false.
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
        /// when Execute succeeds, so after a failure it keeps the caller's value.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                // A new bank always starts enabled with an lst_amount of 0; this form edits
                // neither.
                lSql = @"INSERT INTO [Listings]
                               ([lst_name]
                               ,[lst_othername]
                               ,[lst_index]
                               ,[lst_type]
                               ,[lst_enabled]
                               ,[lst_amount])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,1
                               ,0)";
            }
            else
            {
                // lst_type, lst_enabled and lst_amount are left as they are, so an edit never
                // moves a row out of the Bank type.
                lSql = @"UPDATE [Listings]
                            SET [lst_name] = @1
                                ,[lst_othername] = @2
                                ,[lst_index] = @3
                            WHERE _auto_id = @0";
            }

            // The last argument is true only on the INSERT path.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // Both statements get all five parameters, though the INSERT never reads @0 and the
            // UPDATE never reads @4.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aOtherName.Text);
            lCommand.AddParameter("@3", System.Data.DbType.Int32, Convert.ToInt32(aIndex.GetValue()));
            lCommand.AddParameter("@4", System.Data.DbType.Int32, (int)ListingType.Bank);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lCommand.ResultAutoID;
            }

            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the bank list as a modal dialog. sender must be a memdb button, since its Caption
        /// becomes the window title; any other sender throws InvalidCastException.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Only Bank-type rows, sorted by lst_index first. The 次序 value sets the list order
                // and the name only breaks ties.
                DataTable lTable = Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0} order by lst_index, lst_name", (int)ListingType.Bank));
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "lst_name", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("其他名稱", "lst_othername", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("次序", "lst_index", 80, typeof(int), DataGridViewContentAlignment.MiddleRight, "f0");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Row clicks bypass the 更改 button, so the edit key is checked again here on every
                // click.
                if (!Common.CheckUserKey("acc-bank-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (BankEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // Add, edit and delete each have their own key, and each key is checked once, when
                // the list opens.
                _ListForm.AddButton("加入", "add", Keys.F2, true, BankEdit.OnAdd, null, Common.CheckUserKey("acc-bank-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, BankEdit.OnEdit, null, Common.CheckUserKey("acc-bank-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, BankEdit.OnDelete, null, Common.CheckUserKey("acc-bank-delete"));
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

                    // A bank that payment lines use stays.
                    if (Common.DeleteRecord("Listings", lAutoID, "select count(*) from FlatPayment where flp_bank_auto_id = {0}"))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData has saved and set DialogResult.OK; 關閉 leaves it false.
        /// A null row opens a blank form whose save inserts a new bank.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new BankEdit();
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "銀行/現金資料";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, BankEdit.OnSaveData, null);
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
        /// A failed check or save leaves DialogResult alone, so the dialog stays open for another
        /// try. The id returned through lAutoID is not used here.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            BankEdit lContent = e.ContentControl as BankEdit;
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
