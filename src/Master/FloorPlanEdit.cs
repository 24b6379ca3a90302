using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb;
using memdb.controls;
using MessageType = EvlaViaCore.General.Message.MessageType;

namespace rental.Master
{
    /// <summary> 迷你倉管理 (FloorPlan) </summary>
    public class FloorPlanEdit : UserControl
    {
        #region [ 控制項 ]

        private Label label1;
        private TextBox aCaption;
        private Label label2;
        private ComboBox aBuilding;
        private Label label3;
        private ComboBox aOwner;
        private Label label4;
        private TextBox aAddress;
        private TextBox aAddress2;
        private Label label5;
        private TextBox aFloor;
        private Label label6;
        private TextBox aBlock;
        private Label label7;
        private numberinput aIndex;
        private Label label8;
        private TextBox aRemark;
        private CheckBox aEnabled;
        private IContainer components = null;

        #endregion

        public DataRow CurrentDataRow = null;

        public FloorPlanEdit()
        {
            InitializeComponent();

            // The blank first row carries -1, the same id ClearData selects and LoadData falls
            // back to, so a plan can be saved with no building.
            DataTable lBuilding = Common.DBController.Fill("select _auto_id, blg_name from Building where blg_enabled=1 order by blg_name");
            DataRow lEmpty = lBuilding.NewRow();
            lEmpty["_auto_id"] = -1;
            lEmpty["blg_name"] = "";
            lBuilding.Rows.InsertAt(lEmpty, 0);
            aBuilding.ValueMember = "_auto_id";
            aBuilding.DisplayMember = "blg_name";
            aBuilding.DataSource = lBuilding;

            // Same blank -1 row as for buildings, so "no owner" stays selectable.
            DataTable lOwner = Common.DBController.Fill("select _auto_id, own_name from [Owner] order by own_name");
            lEmpty = lOwner.NewRow();
            lEmpty["_auto_id"] = -1;
            lEmpty["own_name"] = "";
            lOwner.Rows.InsertAt(lEmpty, 0);
            aOwner.ValueMember = "_auto_id";
            aOwner.DisplayMember = "own_name";
            aOwner.DataSource = lOwner;
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                aCaption.Text = pDataRow["flr_caption"].ToString();
                // Kept as Int64 like the -1L in ClearData; SelectedValue matches by value and
                // type, so a boxed Int32 would select no item.
                aBuilding.SelectedValue = Convert.ToInt64(pDataRow.GetValue("flr_blg_auto_id", -1));
                aOwner.SelectedValue = Convert.ToInt64(pDataRow.GetValue("flr_own_auto_id", -1));
                aAddress.Text = pDataRow["flr_address"].ToString();
                aAddress2.Text = pDataRow["flr_address2"].ToString();
                aFloor.Text = pDataRow["flr_floor"].ToString();
                aBlock.Text = pDataRow["flr_block"].ToString();
                aIndex.SetValue(pDataRow["flr_index"].ToString(), "n0");
                aRemark.Text = pDataRow["flr_description"].ToString();
                // Only a stored 1 ticks the box; any other value shows the plan as disabled.
                aEnabled.Checked = Convert.ToInt32(pDataRow.GetValue("flr_enabled", 1)) == 1;
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            aCaption.Text = "";
            aBuilding.SelectedValue = -1L;
            aOwner.SelectedValue = -1L;
            aAddress.Text = "";
            aAddress2.Text = "";
            aFloor.Text = "";
            aBlock.Text = "";
            aIndex.SetValue("0", "n0");
            aRemark.Text = "";
            aEnabled.Checked = true;
        }

        public bool IsValid()
        {
            bool lReturn = true;
            // The caption is the only required field; text of spaces alone counts as empty, and
            // the trimmed value is what gets saved.
            if (string.IsNullOrEmpty(aCaption.Text.Trim()))
            {
                Common.ShowMessage("請輸入名稱！", MessageType.Warning);
                lReturn = false;
            }
            return lReturn;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";

            // A null row or an id of -1 both mean a new plan, so the INSERT branch runs.
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                // flr_key is written as an empty string on insert and never touched by the update
                // below.
                lSql = @"INSERT INTO [FloorPlan]
                               ([flr_caption]
                               ,[flr_key]
                               ,[flr_description]
                               ,[flr_index]
                               ,[flr_address]
                               ,[flr_address2]
                               ,[flr_floor]
                               ,[flr_block]
                               ,[flr_blg_auto_id]
                               ,[flr_own_auto_id]
                               ,[flr_enabled])
                         VALUES
                               (@1
                               ,''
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
                lSql = @"UPDATE [FloorPlan]
                            SET [flr_caption] = @1
                                ,[flr_description] = @2
                                ,[flr_index] = @3
                                ,[flr_address] = @4
                                ,[flr_address2] = @5
                                ,[flr_floor] = @6
                                ,[flr_block] = @7
                                ,[flr_blg_auto_id] = @8
                                ,[flr_own_auto_id] = @9
                                ,[flr_enabled] = @10
                            WHERE _auto_id = @0";
            }

            // The last flag is true only for the INSERT, the one case where ResultAutoID is read
            // back.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // @0 is added for both statements but only the UPDATE uses it.
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", DbType.String, aCaption.Text.Trim());
            lCommand.AddParameter("@2", DbType.String, aRemark.Text);
            // aIndex allows neither decimals nor empty text, so a whole number is always there to
            // cast.
            lCommand.AddParameter("@3", DbType.Int32, (int)aIndex.GetValue());
            lCommand.AddParameter("@4", DbType.String, aAddress.Text);
            lCommand.AddParameter("@5", DbType.String, aAddress2.Text);
            lCommand.AddParameter("@6", DbType.String, aFloor.Text);
            lCommand.AddParameter("@7", DbType.String, aBlock.Text);
            // The blank combo item carries -1, so a plan with no building or owner is stored with
            // -1.
            lCommand.AddParameter("@8", DbType.Int64, Common.GetComboID(aBuilding));
            lCommand.AddParameter("@9", DbType.Int64, Common.GetComboID(aOwner));
            lCommand.AddParameter("@10", DbType.Int32, aEnabled.Checked ? 1 : 0);

            lReturn = Common.DBController.Execute(lCommand);
            if (lReturn)
            {
                // pNewAutoID is assigned only on success; on failure the caller keeps its own
                // value.
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            }
            else
            {
                Common.ShowMessage(lCommand.ErrorMessage, MessageType.Error);
            }
            return lReturn;
        }

        #region OnAction

        /// <summary>
        /// 迷你倉管理：平面圖列表
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // Left joins keep plans with no building or owner. The two subqueries count drawn
                // sections and Flat rows per plan for the list columns.
                DataTable lTable = Common.DBController.Fill(@"select FloorPlan.*, Building.blg_name, [Owner].own_name
                                                                , (select count(*) from FloorPlanSection where FloorPlanSection.fls_flr_auto_id = FloorPlan._auto_id) as section_count
                                                                , (select count(*) from Flat where Flat.flat_flr_auto_id = FloorPlan._auto_id) as contract_count
                                                                from FloorPlan
                                                                left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                order by flr_index, flr_caption");
                lTable.Columns.Add("status", typeof(string));
                // Worked out by the DataTable on each reload, not stored in the database.
                lTable.Columns["status"].Expression = "iif(flr_enabled=1,'可用','停用')";
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("次序", "flr_index", 60, typeof(int), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("名稱", "flr_caption", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("大廈名稱", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("業主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("區域數目", "section_count", 80, typeof(long), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("租約數目", "contract_count", 80, typeof(long), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("狀態", "status", 60, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Clicking a row opens the editor only for users who hold the edit key, the same
                // key that governs the 更改 button.
                if (!Common.CheckUserKey("floorplan-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    // The list is reloaded only when the editor closed after a successful save.
                    if (ShowEditForm(_Grid.GetDataRow()))
                        _Grid.ReloadData();
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // The title follows the caption of the menu button that opened the list, with a
                // fixed title otherwise.
                _ListForm.Text = sender is button ? ((button)sender).Caption : "迷你倉管理";
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("floorplan-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("floorplan-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("floorplan-delete"));
                _ListForm.AddButton("設計", "design", Keys.F5, true, OnDesign, null, Common.CheckUserKey("floorplan-design"));
                _ListForm.AddButton("迷你倉列表", "card", Keys.F6, true, (sender2, e2) =>
                {
                    DataRow lRow = _Grid.GetDataRow();
                    // With no row selected, -1 opens the details listing for all plans.
                    ShowDetailsListing("迷你倉列表", lRow == null ? -1 : Convert.ToInt64(lRow["_auto_id"]));
                }, null, Common.CheckUserKey("floorplan-details-menu"));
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

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                if (ShowEditForm(null)) lGrid.ReloadData();
            }
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    if (ShowEditForm(lDataRow)) lGrid.ReloadData();
                }
            }
        }

        /// <summary>
        /// A plan with contracts cannot be deleted; otherwise the plan goes, and its drawn sections
        /// with their prices and extra info go with it.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    long lAutoID = Convert.ToInt64(lDataRow["_auto_id"]);
                    // DeleteRecord gets the Flat count query so a plan that still has contracts is
                    // kept; the section cleanup below runs only when it returns true.
                    if (Common.DeleteRecord("FloorPlan", lAutoID, "select count(*) from Flat where flat_flr_auto_id = {0}"))
                    {
                        var lList = new List<CommandInfo>();
                        // Section prices and extra info are deleted before the sections because
                        // both are found through the section ids; deleting the sections first
                        // would leave those rows behind with nothing to match them.
                        var lCommand = new CommandInfo("delete from FloorPlanSectionPrice where flp_fls_auto_id in (select _auto_id from FloorPlanSection where fls_flr_auto_id = @0)");
                        lCommand.AddParameter("@0", DbType.Int64, lAutoID);
                        lList.Add(lCommand);
                        lCommand = new CommandInfo("delete from FloorPlanSectionExtraInfo where pex_fls_auto_id in (select _auto_id from FloorPlanSection where fls_flr_auto_id = @0)");
                        lCommand.AddParameter("@0", DbType.Int64, lAutoID);
                        lList.Add(lCommand);
                        lCommand = new CommandInfo("delete from FloorPlanSection where fls_flr_auto_id = @0");
                        lCommand.AddParameter("@0", DbType.Int64, lAutoID);
                        lList.Add(lCommand);
                        Common.DBController.Execute(lList);
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// 設計平面圖
        /// </summary>
        public static void OnDesign(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    using (FloorPlan.FloorPlanForm lForm = new FloorPlan.FloorPlanForm())
                    {
                        // The design form gets the database controller's date, not the local
                        // clock.
                        lForm.Init(lDataRow["flr_caption"].ToString(), Convert.ToInt64(lDataRow["_auto_id"]), Common.DBController.GetSystemDateTime().Date);
                        lForm.ShowDesign();
                        lForm.Text = string.Format("設計 - {0}", lDataRow["flr_caption"]);
                        lForm.ShowDialog();
                    }
                    // Reloaded even when nothing was saved, because the design form can change the
                    // section count.
                    lGrid.ReloadData();
                }
            }
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool lReturn = false;
            var lContent = new FloorPlanEdit();
            // Loading here sets CurrentDataRow, which the Shown handler below reads back.
            lContent.LoadData(pDataRow);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "迷你倉";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(lContent, true);
                // The combo boxes fill only once they are on the shown form, so the row is loaded
                // again then to select its building and owner.
                if (pDataRow != null)
                {
                    _ListForm.Shown += (sender, e) => { lContent.LoadData(lContent.CurrentDataRow); };
                }

                // Only OnSaveData sets DialogResult.OK, so closing without a successful save
                // returns false.
                if (_ListForm.ShowDialog() == DialogResult.OK) lReturn = true;
            }
            return lReturn;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            FloorPlanEdit lContent = e.ContentControl as FloorPlanEdit;
            if (lContent != null)
            {
                // Nothing is written when the caption check fails; the warning has already been
                // shown.
                if (lContent.IsValid())
                {
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                        e.MainForm.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// 迷你倉列表：各迷你倉的租約、客戶、狀態及未繳金額。pFloorPlanAutoID -1 為所有平面圖。
        /// </summary>
        public static void ShowDetailsListing(string pCaption, long pFloorPlanAutoID)
        {
            // Taken once from the database controller when the listing opens, so the status column
            // and the rent-only filter keep using that day for as long as the dialog stays open.
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;

            // 搜尋
            FlowLayoutPanel _Search = new FlowLayoutPanel();
            _Search.AutoSize = true;
            _Search.WrapContents = false;
            _Search.Padding = new Padding(5);
            Label _FloorPlanLabel = new Label() { Text = "平面圖:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            ComboBox _FloorPlan = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            Label _CodeLabel = new Label() { Text = "編號:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            TextBox _Code = new TextBox() { Width = 120 };
            CheckBox _RentOnly = new CheckBox() { Text = "只顯示租用中", AutoSize = true, Margin = new Padding(10, 6, 3, 3) };
            Button _SearchButton = new Button() { Text = "搜尋", AutoSize = true };
            _Search.Controls.AddRange(new Control[] { _FloorPlanLabel, _FloorPlan, _CodeLabel, _Code, _RentOnly, _SearchButton });

            DataTable _FloorPlanTable = Common.DBController.Fill("select _auto_id, flr_caption from FloorPlan order by flr_index, flr_caption");
            DataRow _All = _FloorPlanTable.NewRow();
            _All["_auto_id"] = -1;
            _All["flr_caption"] = "所有";
            // The 所有 row carries -1, which the reload treats as "no plan filter".
            _FloorPlanTable.Rows.InsertAt(_All, 0);
            _FloorPlan.ValueMember = "_auto_id";
            _FloorPlan.DisplayMember = "flr_caption";
            _FloorPlan.DataSource = _FloorPlanTable;

            grid _Grid = new grid();
            // The filters are read only when the reload runs, so changing them has no effect until
            // 搜尋 is pressed.
            _SearchButton.Click += (sender, e) => { _Grid.ReloadData(); };

            _Grid.ReloadDataRequest += (sender, e) =>
            {
                var lWhere = new List<string>();
                var lParameters = new List<IDbDataParameter>();
                // This clause is always present, so the joined WHERE is never empty even when no
                // other filter is set.
                lWhere.Add(" Flat.flat_type = @type ");
                lParameters.Add(Common.DBController.GetParameter("@type", DbType.Int32, (int)EventType.Flat));
                long lFloorPlanAutoID = Common.GetComboID(_FloorPlan);
                // Any real plan id is above -1, so only the 所有 row skips this clause.
                if (lFloorPlanAutoID > -1)
                {
                    lWhere.Add(" Flat.flat_flr_auto_id = @flr ");
                    lParameters.Add(Common.DBController.GetParameter("@flr", DbType.Int64, lFloorPlanAutoID));
                }
                if (!string.IsNullOrEmpty(_Code.Text.Trim()))
                {
                    lWhere.Add(" Flat.flat_code like @code ");
                    // The typed code is matched anywhere in flat_code; a % or _ the user types
                    // acts as a LIKE wildcard.
                    lParameters.Add(Common.DBController.GetParameter("@code", DbType.String, "%" + _Code.Text.Trim() + "%"));
                }
                if (_RentOnly.Checked)
                {
                    // Both ends are inclusive, so a contract that starts or ends today counts as
                    // rented. Rows with a null start or end date fail these comparisons and are
                    // left out.
                    lWhere.Add(" Flat.flat_startdate <= @today and Flat.flat_enddate >= @today ");
                    lParameters.Add(Common.DBController.GetParameter("@today", DbType.DateTime, _Today));
                }

                string lSql = @"select Flat._auto_id, Flat.flat_code, Flat.flat_contract, Flat.flat_flr_auto_id
                                    , Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1, Flat.flat_paidtype, Flat.flat_remark
                                    , FloorPlan.flr_caption, Building.blg_name
                                    , Customer.cus_name, Customer.cus_tel
                                    , isnull((select sum(exp_amount - exp_deduct) from FlatExpense where FlatExpense.exp_flat_auto_id = Flat._auto_id and FlatExpense.exp_enabled = 1 and FlatExpense.exp_inv_auto_id <= -1), 0) as unpaid_expense
                                    , isnull((select sum(flx_price) from FloorPlanExpense where FloorPlanExpense.flx_flat_auto_id = Flat._auto_id and FloorPlanExpense.flx_inv_auto_id <= -1), 0) as unpaid_floorplan
                                    from Flat
                                    inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                    left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                    where " + string.Join(" and ", lWhere.ToArray()) + @"
                                    order by flr_caption, flat_code, flat_startdate desc";
                DataTable lTable = Common.DBController.Fill(lSql, lParameters.ToArray());

                lTable.Columns.Add("unpaid", typeof(decimal));
                // Example: 750 unpaid expense plus 100 unpaid floor plan charge shows 850.
                lTable.Columns["unpaid"].Expression = "unpaid_expense + unpaid_floorplan";
                lTable.Columns.Add("status", typeof(string));
                foreach (DataRow lRow in lTable.Rows)
                {
                    string lStatus = "租用中";
                    // Dates are compared without their time part. A start after today gives 預留 and
                    // an end before today gives 已完結; everything else, including rows with null
                    // dates, is 租用中.
                    if (!lRow.IsNull("flat_startdate") && Convert.ToDateTime(lRow["flat_startdate"]).Date > _Today)
                        lStatus = "預留";
                    else if (!lRow.IsNull("flat_enddate") && Convert.ToDateTime(lRow["flat_enddate"]).Date < _Today)
                        lStatus = "已完結";
                    lRow["status"] = lStatus;
                }
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("大廈名稱", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("狀態", "status", 70, null, DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("租約開始", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            _Grid.AddColumn("租約結束", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("未繳金額", "unpaid", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("客戶名稱", "cus_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("客戶電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("租約備註", "flat_remark", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            Action _ShowContract = () =>
            {
                DataRow lRow = _Grid.GetDataRow();
                if (lRow != null)
                {
                    if (FloorPlanContractEdit.ShowEditForm(Convert.ToInt64(lRow["flat_flr_auto_id"]), lRow["flat_code"].ToString(), Convert.ToInt64(lRow["_auto_id"]), _Today, -1, false, false, false, false))
                        _Grid.ReloadData();
                }
            };
            _Grid.DataRowClicked += (sender, e) =>
            {
                if (!Common.CheckUserKey("contract-edit")) return;
                _ShowContract();
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("租約", "edit", Keys.F3, true, (sender, e) => { _ShowContract(); }, null, Common.CheckUserKey("contract-edit"));
                _ListForm.AddButton("繳款", "money", Keys.F4, true, (sender, e) =>
                {
                    DataRow lRow = _Grid.GetDataRow();
                    if (lRow != null)
                    {
                        if (InvoiceEdit.ShowEditForm(null, 2, Convert.ToInt64(lRow["_auto_id"]), EventType.Flat))
                            _Grid.ReloadData();
                    }
                }, null, Common.CheckUserKey("flat-group-2-pay-add-only"));
                _ListForm.AddButton("繳款記錄", "card", Keys.F5, true, (sender, e) =>
                {
                    DataRow lRow = _Grid.GetDataRow();
                    if (lRow != null)
                    {
                        e.Args = new InvoiceEdit.InvoiceArgs("繳款記錄", 2, Convert.ToInt64(lRow["_auto_id"]), true, ExpenseType.Normal);
                        InvoiceEdit.OnShowListingType(sender, e, EventType.Flat, -1, "");
                        // Reloaded afterwards because payments made from that listing change the
                        // unpaid column.
                        _Grid.ReloadData();
                    }
                }, null, Common.CheckUserKey("flat-group-2-pay"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.AddLabel(pCaption, false);
                _ListForm.RefreshButton();
                _ListForm.AddSearch(_Search);
                _ListForm.AddContent(_Grid);
                // The plan is selected once the combo box is on the shown form.
                _ListForm.Shown += (sender, e) =>
                {
                    // An Int64 id matches the _auto_id values; -1 selects 所有.
                    _FloorPlan.SelectedValue = pFloorPlanAutoID;
                    _Grid.ReloadData();
                };
                _ListForm.ShowDialog();
            }
        }

        #endregion

        #region [ 設計 ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.aCaption = new TextBox();
            this.label2 = new Label();
            this.aBuilding = new ComboBox();
            this.label3 = new Label();
            this.aOwner = new ComboBox();
            this.label4 = new Label();
            this.aAddress = new TextBox();
            this.aAddress2 = new TextBox();
            this.label5 = new Label();
            this.aFloor = new TextBox();
            this.label6 = new Label();
            this.aBlock = new TextBox();
            this.label7 = new Label();
            this.aIndex = new numberinput();
            this.label8 = new Label();
            this.aRemark = new TextBox();
            this.aEnabled = new CheckBox();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(42, 14);
            this.label1.Text = "名稱:";
            this.aCaption.Location = new Point(97, 10);
            this.aCaption.Size = new Size(260, 28);
            this.aCaption.TabIndex = 0;

            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 50);
            this.label2.Text = "大廈名稱:";
            this.aBuilding.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aBuilding.Location = new Point(97, 46);
            this.aBuilding.Size = new Size(260, 28);
            this.aBuilding.TabIndex = 1;

            this.label3.AutoSize = true;
            this.label3.Location = new Point(42, 86);
            this.label3.Text = "業主:";
            this.aOwner.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aOwner.Location = new Point(97, 82);
            this.aOwner.Size = new Size(260, 28);
            this.aOwner.TabIndex = 2;

            this.label4.AutoSize = true;
            this.label4.Location = new Point(42, 122);
            this.label4.Text = "地址:";
            this.aAddress.Location = new Point(97, 118);
            this.aAddress.Size = new Size(415, 28);
            this.aAddress.TabIndex = 3;
            this.aAddress2.Location = new Point(97, 152);
            this.aAddress2.Size = new Size(415, 28);
            this.aAddress2.TabIndex = 4;

            this.label5.AutoSize = true;
            this.label5.Location = new Point(42, 192);
            this.label5.Text = "樓層:";
            this.aFloor.Location = new Point(97, 188);
            this.aFloor.Size = new Size(100, 28);
            this.aFloor.TabIndex = 5;

            this.label6.AutoSize = true;
            this.label6.Location = new Point(220, 192);
            this.label6.Text = "單位:";
            this.aBlock.Location = new Point(275, 188);
            this.aBlock.Size = new Size(100, 28);
            this.aBlock.TabIndex = 6;

            this.label7.AutoSize = true;
            this.label7.Location = new Point(42, 228);
            this.label7.Text = "次序:";
            this.aIndex.AllowDecimal = false;
            this.aIndex.AllowEmpty = false;
            this.aIndex.Location = new Point(97, 224);
            this.aIndex.Size = new Size(100, 28);
            this.aIndex.TabIndex = 7;
            this.aIndex.Text = "0";
            this.aIndex.TextAlign = HorizontalAlignment.Right;

            this.aEnabled.AutoSize = true;
            this.aEnabled.Location = new Point(220, 226);
            this.aEnabled.Text = "可用";
            this.aEnabled.TabIndex = 8;

            this.label8.AutoSize = true;
            this.label8.Location = new Point(42, 264);
            this.label8.Text = "備註:";
            this.aRemark.Location = new Point(97, 260);
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = ScrollBars.Both;
            this.aRemark.Size = new Size(415, 100);
            this.aRemark.TabIndex = 9;

            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aBuilding);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aOwner);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aAddress);
            this.Controls.Add(this.aAddress2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aFloor);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aBlock);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aIndex);
            this.Controls.Add(this.aEnabled);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aRemark);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Margin = new Padding(5);
            this.Name = "FloorPlanEdit";
            this.Size = new Size(530, 380);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
