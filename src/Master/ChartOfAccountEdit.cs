using System;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// 會計科目: the ChartOfAccount rows (coa_name, coa_othername) that FlatPayment lines and the
    /// accounting settings (coa_mortgage, coa_land, ...) point at.
    /// </summary>
    public partial class ChartOfAccountEdit : UserControl
    {
        /// <summary>
        /// Null means the form is adding a new account; otherwise SaveData updates the row with
        /// this _auto_id.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ChartOfAccountEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null row blanks both names, and the next save becomes an INSERT.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["coa_name"].ToString();
                aOtherName.Text = pDataRow["coa_othername"].ToString();
            }
            else
            {
                aName.Text = "";
                aOtherName.Text = "";
            }
        }

        /// <summary>
        /// Only the account name is required; the other name may stay empty. Names of spaces alone
        /// pass, because IsNullOrEmpty does not trim.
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
                lSql = @"INSERT INTO [ChartOfAccount]
                               ([coa_name]
                               ,[coa_othername])
                         VALUES
                               (@1
                               ,@2)";
            }
            else
            {
                lSql = @"UPDATE [ChartOfAccount]
                            SET [coa_name] = @1
                                ,[coa_othername] = @2
                            WHERE _auto_id = @0";
            }

            // The last argument is true only on the INSERT path. @0 is added for both statements
            // but only the UPDATE reads it.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aOtherName.Text);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lCommand.ResultAutoID;
            }

            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the account list as a modal dialog. sender must be a memdb button, since its
        /// Caption becomes the window title; any other sender throws InvalidCastException.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Every ChartOfAccount row is listed, with no filter, sorted by name.
                DataTable lTable = Common.DBController.Fill("select * from ChartOfAccount order by coa_name");
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("科目名稱", "coa_name", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("其他名稱", "coa_othername", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Row clicks bypass the 更改 button, so the acc-edit key is checked again on every
                // click.
                if (!Common.CheckUserKey("acc-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ChartOfAccountEdit.ShowEditForm(_Grid.GetDataRow()))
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
                _ListForm.AddButton("加入", "add", Keys.F2, true, ChartOfAccountEdit.OnAdd, null, Common.CheckUserKey("acc-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, ChartOfAccountEdit.OnEdit, null, Common.CheckUserKey("acc-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, ChartOfAccountEdit.OnDelete, null, Common.CheckUserKey("acc-delete"));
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

                    // An account that payment lines use stays.
                    if (Common.DeleteRecord("ChartOfAccount", lAutoID, "select count(*) from FlatPayment where flp_coa_auto_id = {0}"))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData has saved and set DialogResult.OK; 關閉 leaves it false.
        /// A null row opens a blank form whose save inserts a new account.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new ChartOfAccountEdit();
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "會計科目";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, ChartOfAccountEdit.OnSaveData, null);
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
        /// A failed check or save leaves DialogResult alone, so the dialog stays open. The id
        /// returned through lAutoID is not used here.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ChartOfAccountEdit lContent = e.ContentControl as ChartOfAccountEdit;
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
