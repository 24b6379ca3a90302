/*
 * Provides a WinForms user control for editing one row of the Product table, plus static handlers
 * that build the product list dialog and the edit dialog. OnShowListing fills a grid and hosts it
 * in an editform. Its add and edit buttons call ShowEditForm, which creates a ProductEdit, loads
 * the row through LoadData and shows it modally. The save button runs OnSaveData, which calls
 * IsValid and then SaveData; on success it sets DialogResult to OK, so ShowEditForm returns true
 * and the caller reloads the grid. CurrentDataRow is the shared state that makes SaveData choose
 * between INSERT and UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;
using memdb;

namespace rental.Master
{
    public partial class ProductEdit : UserControl
    {
        /// <summary>
        /// Row being edited, set by LoadData and cleared by ClearData; null means a new product,
        /// otherwise SaveData reads its _auto_id to build an UPDATE.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// The unit list is rebuilt after InitializeComponent, so the extra_unit setting replaces
        /// the units filled in by the designer instead of adding to them.
        /// </summary>
        public ProductEdit()
        {
            InitializeComponent();

            string lUnit = Common.GetSetting("extra_unit", "");
            // Splits on each '\r' and '\n' character, dropping empty pieces, so CRLF, bare LF and
            // blank lines all work: "月\r\n\r\n日" gives ["月", "日"]. An empty setting leaves the
            // list empty, but the combo box is not a drop-down list, so a unit can still be typed.
            var lUnits = lUnit.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            aItemUnit.Items.Clear();
            aItemUnit.Items.AddRange(lUnits);

            // Loaded in the constructor so the kind data source exists before LoadData sets
            // SelectedValue.
            LoadPercentType();
        }

        /// <summary>
        /// Builds a three-row in-memory table of percent kinds. The rows are added with ids 0, 2,
        /// 1, so a kind's list position is not its id; read the id through SelectedValue. The id
        /// column is long, so values set on SelectedValue must be long as well to match.
        /// </summary>
        public void LoadPercentType()
        {
            var lPercentTable = new DataTable();
            lPercentTable.Columns.Add("_auto_id", typeof(long));
            lPercentTable.Columns.Add("name", typeof(string));
            lPercentTable.Rows.Add(new object[] { 0, Common.GetProductPercentType(ProductPercentType.TotalAmount) });
            lPercentTable.Rows.Add(new object[] { 2, Common.GetProductPercentType(ProductPercentType.OneMonthAmount) });
            lPercentTable.Rows.Add(new object[] { 1, Common.GetProductPercentType(ProductPercentType.AllMonthAmount) });

            // Value and display members are set before DataSource, so once bound, SelectedValue
            // yields the id column and the list shows the name column.
            aPercentKind.ValueMember = "_auto_id";
            aPercentKind.DisplayMember = "name";
            aPercentKind.DataSource = lPercentTable;
        }

        /// <summary>
        /// Copies a Product row into the controls, formatting money and percent fields to two
        /// decimals and the times field with none; a null row resets the form through ClearData.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aCode.Text = pDataRow["pro_code"].ToString();
                aName.Text = pDataRow["pro_name"].ToString();
                aRemark.Text = pDataRow["pro_remark"].ToString();
                aFixAmount.SetValue(pDataRow["pro_price"].ToString(), "n2");
                aPercent.SetValue(pDataRow["pro_percent"].ToString(), "n2");
                aMinAmount.SetValue(pDataRow["pro_percent_min"].ToString(), "n2");
                aMaxAmount.SetValue(pDataRow["pro_percent_max"].ToString(), "n2");
                aMaxAmount.SetValue(pDataRow["pro_percent_max"].ToString(), "n2");
                aTimes.SetValue(pDataRow["pro_percent_times"].ToString(), "n0");
                // A missing value falls back to -1, which selects no kind. The kind ids are long, so
                // the stored int is converted to match them.
                aPercentKind.SelectedValue = Convert.ToInt64(pDataRow.GetValue("pro_percent_type", -1));
                // Unit is set as text, so a unit that is not in the list still shows.
                aItemUnit.Text = pDataRow["pro_unit"].ToString();
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Resets the form to new-product defaults: amounts 0, times 1, no row. The unit text is
        /// left unchanged.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aCode.Text = "";
            aName.Text = "";
            aRemark.Text = "";
            aFixAmount.SetValue("0", "n2");
            aPercent.SetValue("0", "n2");
            aMinAmount.SetValue("0", "n2");
            aMaxAmount.SetValue("0", "n2");
            aTimes.SetValue("1", "n0");
            // This -1 is an int, while LoadData passes a long.
            aPercentKind.SelectedValue = -1;
        }

        /// <summary>
        /// Checks fields in order and stops at the first failure, showing one warning. Code and
        /// name must be non-empty (whitespace alone passes), a kind must be selected, and times
        /// must be above zero, so 0 is rejected. Amounts and percent are not checked.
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
            else if (aPercentKind.SelectedValue == null)
            {
                Common.ShowMessage("請選擇類別！", MessageType.Warning);
                lReturn = false;
            }
            else if (aTimes.GetValue() <= 0)
            {
                Common.ShowMessage("比例類別次數不能少於 0 ！", MessageType.Warning);
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Writes the form to the Product table and returns whether Execute succeeded; pNewAutoID
        /// is set only on success, from ResultAutoID.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // With no current row the id stays -1, which selects the INSERT branch below.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [Product]
                               ([pro_code]
                               ,[pro_name]
                               ,[pro_remark]
                               ,[pro_price]
                               ,[pro_percent]
                               ,[pro_percent_type]
                               ,[pro_percent_min]
                               ,[pro_percent_max]
                               ,[pro_autorefresh]
                               ,[pro_enabled]
                                ,[pro_percent_times]
                                ,[pro_unit])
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
                                ,@12)";
            }
            else
            {
                lSql = @"UPDATE [Product]
                            SET [pro_code] = @1
                                ,[pro_name] = @2
                                ,[pro_remark] = @3
                                ,[pro_price] = @4
                                ,[pro_percent] = @5
                                ,[pro_percent_type] = @6
                                ,[pro_percent_min] = @7
                                ,[pro_percent_max] = @8
                                ,[pro_autorefresh] = @9
                                ,[pro_enabled] = @10
                                ,[pro_percent_times] = @11
                                ,[pro_unit] = @12
                            WHERE _auto_id = @0";
            }

            // The last argument is true only for the INSERT case, which is also the case where
            // ResultAutoID carries a newly created id.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is added for both statements even though only the UPDATE uses it.
            lCommand.AddParameter("@0", System.Data.DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", System.Data.DbType.String, aCode.Text);
            lCommand.AddParameter("@2", System.Data.DbType.String, aName.Text);
            lCommand.AddParameter("@3", System.Data.DbType.String, aRemark.Text);
            lCommand.AddParameter("@4", System.Data.DbType.Decimal, aFixAmount.GetValue());
            lCommand.AddParameter("@5", System.Data.DbType.Decimal, aPercent.GetValue());
            // The kind id is a long, but it is declared as Int32 to match how LoadData reads it
            // back.
            if (aPercentKind.SelectedValue != null)
                lCommand.AddParameter("@6", System.Data.DbType.Int32, Convert.ToInt64(aPercentKind.SelectedValue));
            else
                lCommand.AddParameter("@6", System.Data.DbType.Int32, -1);
            lCommand.AddParameter("@7", System.Data.DbType.Decimal, aMinAmount.GetValue());
            lCommand.AddParameter("@8", System.Data.DbType.Decimal, aMaxAmount.GetValue());
            // Autorefresh is always written as 0 and enabled as 1, on updates too, so saving a
            // product that was turned off turns it back on.
            lCommand.AddParameter("@9", System.Data.DbType.Int32, 0);
            lCommand.AddParameter("@10", System.Data.DbType.Int32, 1);
            // Times is sent as Decimal, while the form shows it with no decimals.
            lCommand.AddParameter("@11", System.Data.DbType.Decimal, aTimes.GetValue());
            lCommand.AddParameter("@12", System.Data.DbType.String, aItemUnit.Text);

            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                pNewAutoID = lCommand.ResultAutoID;
            }

            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// Opens the modal product list. The grid's reload handler is attached before the first
        /// ReloadData, so every reload, including the first, runs the same query and derived
        /// columns.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable lTable = Common.DBController.Fill(@"select * from Product
                                                                order by pro_code, pro_name");
                // kindname is computed per row in code by casting pro_percent_type to
                // ProductPercentType and taking its display name.
                lTable.Columns.Add("kindname", typeof(string));
                foreach (DataRow lRow in lTable.Rows)
                {
                    int lKind = Convert.ToInt32(lRow["pro_percent_type"]);
                    lRow["kindname"] = Common.GetProductPercentType((ProductPercentType)lKind);
                }
                lTable.Columns.Add("status", typeof(string));
                // A DataColumn expression is evaluated by the DataTable itself: a row shows the
                // first text when pro_enabled is 1 and the second text for any other value.
                lTable.Columns["status"].Expression = "iif(pro_enabled=1,'可用','停用')";

                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "pro_code", 80, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("名稱", "pro_name", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("指定金額", "pro_price", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "f2");
            _Grid.AddColumn("比例 %", "pro_percent", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "f2");
            _Grid.AddColumn("倍數", "pro_percent_times", 80, typeof(decimal), DataGridViewContentAlignment.MiddleCenter, "f0");
            _Grid.AddColumn("最底金額", "pro_percent_min", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "f2");
            _Grid.AddColumn("最高金額", "pro_percent_max", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "f2");
            _Grid.AddColumn("比例類別", "kindname", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("單位", "pro_unit", 60, null, DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            // Clicking a row opens the editor only for users holding the product-edit key, and the
            // grid reloads only if that dialog reports a save.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (!Common.CheckUserKey("product-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ProductEdit.ShowEditForm(_Grid.GetDataRow()))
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
                // The last argument of each button comes from the user's key check, so what each
                // user may do follows their keys.
                _ListForm.AddButton("加入", "add", Keys.F2, true, ProductEdit.OnAdd, null, Common.CheckUserKey("product-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, ProductEdit.OnEdit, null, Common.CheckUserKey("product-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, ProductEdit.OnDelete, null, Common.CheckUserKey("product-delete"));
                // Toggles the selected product: 1 becomes 0, and any other value becomes 1. The
                // grid reloads only when the update succeeds.
                _ListForm.AddButton("停用/可用", "edit", Keys.F5, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() != null)
                    {
                        long lAutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                        int lEnabled = Convert.ToInt32(_Grid.GetDataRow()["pro_enabled"]);
                        if (lEnabled == 1) lEnabled = 0;
                        else lEnabled = 1;

                        // The format arguments are in reverse order: {1} takes the new enabled
                        // flag and {0} takes the id.
                        bool lReturn = Common.DBController.ExecuteQuery(string.Format("update Product set pro_enabled = {1} where _auto_id = {0}", lAutoID, lEnabled));
                        if (lReturn)
                        {
                            Common.ShowMessage("狀態已經更改。", MessageType.Information);
                            _Grid.ReloadData();
                        }
                    }
                }, null, Common.CheckUserKey("product-enabled"));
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
        /// Does nothing unless the dialog content is a grid with a selected row; the grid reloads
        /// only after a save.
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

        /// <summary>
        /// Opens the editor with no row, so CurrentDataRow stays null and SaveData inserts.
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

        /// <summary>
        /// Passes DeleteRecord the table, the id and a query counting FlatExpense rows that point
        /// at this product; the grid reloads only when DeleteRecord returns true.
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

                    if (Common.DeleteRecord("Product", lAutoID, string.Format("select count(*) from FlatExpense where exp_pro_auto_id = {0}", lAutoID)))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK, which OnSaveData sets after a successful
        /// save. The close button only calls Close, so the result is not OK and the caller does not
        /// reload. For a null row, LoadData is skipped and the form keeps its designer and
        /// constructor defaults.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new ProductEdit();
            if (pDataRow != null) lContent.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "優惠及收費";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, ProductEdit.OnSaveData, null);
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
        /// Validates and saves the hosted ProductEdit, then sets the dialog's result to OK so
        /// ShowDialog returns OK. The new id from SaveData is not used after this. Failed
        /// validation leaves the dialog open for correction.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ProductEdit lContent = e.ContentControl as ProductEdit;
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
