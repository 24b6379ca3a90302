/*
 * Provides a WinForms editor for one expense row, plus static handlers that list, add, edit,
 * delete and import expenses. OnShowListing builds a search panel and a grid over FlatExpense, and
 * its buttons route to OnAdd, OnEdit and OnDelete. OnEdit and a row click open ShowEditForm, which
 * hosts a fresh ExpenseEdit in a modal dialog. OnSaveData validates it, copies the control values
 * back into the DataRow and closes the dialog with OK, and the caller then persists the row
 * through InvoiceEdit. Import reads an Excel sheet, resolves names to ids, shows a preview, and
 * inserts each row into FlatExpense or FlatExtraInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using memdb;
using memdb.controls;
using rental.General;
using EvlaViaCore.General;
using EvlaViaCore.Database;
using MessageType = EvlaViaCore.General.Message.MessageType;

using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraPivotGrid;

namespace rental.Master
{
    /// <summary> 費用編輯</summary>
    public class ExpenseEdit : UserControl
    {
        #region [ 控制項 ]

        /// <summary>
        /// Account picker. LoadAccount binds it to Account rows, showing acc_name and using
        /// _auto_id as the value. The acc_format and acc_default columns of the selected row drive
        /// RefreshName.
        /// </summary>
        private ComboBox aAccount;
        /// <summary>
        /// Price input. SaveData rounds it into exp_amount, and RefreshName overwrites it with the
        /// account's default amount.
        /// </summary>
        private numberinput aAmount;
        private Label label2;
        /// <summary>
        /// Expense name box. It maps to the exp_remark column, not to exp_description.
        /// </summary>
        private TextBox aName;
        /// <summary>
        /// Caption beside the account picker. The ExpenseCaption property exposes its text so
        /// callers can relabel it.
        /// </summary>
        private Label aExpenseCaption;
        private Label label3;
        /// <summary>
        /// Expense date. Its month feeds the generated name in RefreshName, and it is written to
        /// exp_date.
        /// </summary>
        private DateTimePicker aDate;
        private Label label10;
        /// <summary>
        /// Cost input, written to exp_cost. It sits inside aCostPanel, so it is visible only when
        /// ShowCostPanel has run.
        /// </summary>
        private numberinput aCost;
        private Label label1;
        /// <summary>
        /// Multiline note box that maps to exp_description.
        /// </summary>
        private TextBox aRemark;
        private Label label29;
        /// <summary>
        /// Holds the cost and note fields. HideCostPanel and ShowCostPanel resize the whole control
        /// from this panel's Top and Bottom.
        /// </summary>
        private Panel aCostPanel;
        /// <summary>
        /// Holds only the amount field. HidePricePanel hides it and moves aCostPanel up into its
        /// place.
        /// </summary>
        private Panel aPricePanel;
        private IContainer components = null;

        #endregion

        #region [ 變數 ]

        /// <summary>
        /// True while LoadAccount or LoadData fill the controls. The account and date change
        /// handlers check it, so RefreshName does not overwrite loaded name and amount values with
        /// generated ones.
        /// </summary>
        bool _Loading = false;

        /// <summary>
        /// 支出類別
        /// </summary>
        public ExpenseType Type { get; set; }

        /// <summary>
        /// 目前記錄
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary> 租約種類 </summary>
        public EventType EventType = EventType.Flat;

        #endregion

        #region [ 介面 ]

        public ExpenseEdit()
        {
            // Creates the child controls; every later step in the constructor touches them, so
            // this must run first.
            InitializeComponent();
            Type = ExpenseType.Normal;
            // Runs before any account list is bound. The date change it causes reaches
            // RefreshName, which does nothing because aAccount.DataSource is still null.
            ClearData();
            // The cost section starts hidden. ShowEditForm reveals it only for group id 3.
            HideCostPanel();
        }

        /// <summary>
        /// 更改支出名稱
        /// </summary>
        public string ExpenseCaption
        {
            get { return aExpenseCaption.Text; }
            set { aExpenseCaption.Text = value; }
        }

        /// <summary>
        /// 隱藏成本項目
        /// </summary>
        public void HideCostPanel()
        {
            // Cuts the control 20 pixels below the cost panel's top edge, leaving only the fields
            // above it. With the designer layout, Top 173 gives a height of 193.
            aCostPanel.Visible = false;
            // Height is computed from the panel's current Top, so HidePricePanel must run first if
            // the price row is to be removed.
            this.Height = aCostPanel.Top + 20;
        }

        /// <summary>
        /// 顯示成本項目
        /// </summary>
        public void ShowCostPanel()
        {
            // Extends the control 20 pixels past the cost panel. With the designer layout, Bottom
            // 173 + 167 = 340 gives a height of 360.
            aCostPanel.Visible = true;
            // After HidePricePanel has moved the panel to Top 135, the same line gives 135 + 167 +
            // 20 = 322.
            this.Height = aCostPanel.Bottom + 20;
        }

        /// <summary>
        /// 隱藏價錢項目
        /// </summary>
        public void HidePricePanel()
        {
            // Only visibility and the cost panel position change here; the control's Height is
            // recalculated only when HideCostPanel or ShowCostPanel runs afterwards.
            aPricePanel.Visible = false;
            // Moves the cost panel up into the slot the price panel used, y 135 in the designer
            // layout, so no gap is left.
            aCostPanel.Top = aPricePanel.Top;
        }
        #endregion

        #region [ 基本方法 ]

        /// <summary>
        /// Fills the account picker. An argument of -1 lists every account, and any other value
        /// keeps only accounts whose acc_grp_auto_id matches. Both queries sort by acc_code.
        /// </summary>
        private void LoadAccount(long pGroupAutoID)
        {
            // Binding a DataSource can raise SelectedIndexChanged, so the flag is raised first to
            // keep RefreshName from rewriting the name and amount.
            _Loading = true;
            if (pGroupAutoID == -1)
                aAccount.DataSource = Common.DBController.Fill("select * from Account order by acc_code");
            else
                aAccount.DataSource = Common.DBController.Fill(string.Format("select * from Account where acc_grp_auto_id = {0} order by acc_code", pGroupAutoID));

            // DisplayMember and ValueMember are set after binding. From here on, aAccount.Text
            // yields acc_name, which SaveData copies, and SelectedValue yields _auto_id.
            aAccount.DisplayMember = "acc_name";
            aAccount.ValueMember = "_auto_id";

            _Loading = false;
        }

        /// <summary>
        /// 加載資料
        /// </summary>
        /// <param name="pDataRow">資料</param>
        public void LoadData(DataRow pDataRow)
        {
            // Suppresses the change handlers while the fields are set, so the stored name and
            // amount survive the date and account assignments.
            _Loading = true;
            // Keeps the row so SaveData can write the edits back into it. Passing null instead
            // clears the form through ClearData, which also sets this field to null.
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                // A row without exp_date, such as a newly created one, gets today's date from the
                // database controller's clock instead of the local machine's.
                if (!pDataRow.IsNull("exp_date"))
                    aDate.Value = Convert.ToDateTime(pDataRow["exp_date"]);
                else
                    aDate.Value = Common.DBController.GetSystemDateTime().Date;

                aName.Text = pDataRow["exp_remark"].ToString();
                aAmount.SetValue(pDataRow["exp_amount"].ToString(), Common.PriceFormat);
                // main.GetValue falls back to -1 when the column is null. In ShowEditForm this
                // first call runs before LoadAccount has bound the list, and the dialog's Shown
                // handler reloads the row afterwards.
                aAccount.SelectedValue = main.GetValue(pDataRow, "exp_acc_auto_id", -1);
                aCost.SetValue(pDataRow["exp_cost"].ToString(), Common.PriceFormat);
                aRemark.Text = pDataRow["exp_description"].ToString();
            }
            else
            {
                ClearData();
            }
            // The flag is lowered only after every field is set, so later user changes regenerate
            // the name again.
            _Loading = false;
        }

        /// <summary>
        /// 清除資料
        /// </summary>
        public void ClearData()
        {
            // Dropping the row means a SaveData call before the next LoadData writes nothing and
            // returns false.
            CurrentDataRow = null;
            // Resets the date from the database clock, truncated to midnight, the same fallback
            // LoadData uses.
            aDate.Value = Common.DBController.GetSystemDateTime().Date;
            aName.Text = "";
            // The amount is reset through Text, while the cost below goes through SetValue with
            // the price format.
            aAmount.Text = "0";
            // -1 is the same "no account" value LoadData uses when the column is null.
            aAccount.SelectedValue = -1;
            aCost.SetValue("0", Common.PriceFormat);
            aRemark.Text = "";
        }

        #region -- IsValid --
        /// <summary>
        /// 驗證資料
        /// 返回是否成功
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Only the first failing check shows a message, because the name is tested only when
            // an account is selected. The amount and cost are not checked, so zero passes.
            bool IsValid = true;
            // With the DropDownList style, SelectedValue is null while no account item is
            // selected.
            if (aAccount.SelectedValue == null)
            {
                Common.ShowMessage("請選擇類別！", MessageType.Error);
                IsValid = false;
            }
            else
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", MessageType.Error);
                IsValid = false;
            }
            return IsValid;
        }
        #endregion

        #region -- SaveData --
        /// <summary>
        /// 儲存
        /// </summary>
        /// <returns>返回是否成功</returns>
        public bool SaveData(ref long pNewAutoID)
        {
            // Writes the form values into CurrentDataRow only; no database call happens here.
            // Persisting is left to the caller, for example InvoiceEdit.UpdateExpense or
            // AddExpense after ShowEditForm returns true.
            bool Success = false;

            // With no bound row, nothing is written and the method returns false, so OnSaveData
            // leaves the dialog open.
            if (CurrentDataRow != null)
            {
                CurrentDataRow["exp_date"] = aDate.Value;
                CurrentDataRow["exp_remark"] = aName.Text;
                // Rounds to Common.PriceDecimal places. Math.Round sends exact midpoints to the
                // even neighbour by default.
                CurrentDataRow["exp_amount"] = Math.Round(aAmount.GetValue(), Common.PriceDecimal);
                // A freshly saved expense carries no deduction, so the listing's balance
                // (exp_amount - exp_deduct) equals the amount.
                CurrentDataRow["exp_deduct"] = 0;
                // Balance takes the unrounded input, while exp_amount above holds the rounded
                // value.
                CurrentDataRow["balance"] = aAmount.GetValue();
                CurrentDataRow["exp_acc_auto_id"] = Common.GetComboID(aAccount);
                // The listing query returns acc_name as an empty string, so the picker's display
                // text is copied in to make the account name visible on the edited row.
                CurrentDataRow["acc_name"] = aAccount.Text;
                CurrentDataRow["exp_cost"] = Math.Round(aCost.GetValue(), Common.PriceDecimal);
                CurrentDataRow["exp_description"] = aRemark.Text;
                // The listing filters on exp_enabled = 1, so this keeps the saved row visible
                // there.
                CurrentDataRow["exp_enabled"] = 1;
                CurrentDataRow["is_checked"] = true;
                Success = true;
            }
            return Success;
        }
        #endregion

        #region -- OnShowListing --
        /// <summary>
        /// 顯示列表
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            // e.Args must be an InvoiceEdit.InvoiceArgs; its GroupID, Type and Title shape the
            // query, the columns and the dialog. Opens a modal listing and returns only when it
            // closes.
            InvoiceEdit.InvoiceArgs args = e.Args as InvoiceEdit.InvoiceArgs;
            // Builds the permission prefix. EventType.Flat with GroupID 3 gives
            // "flat-group-3-exp", and each button then checks that prefix plus "-add", "-edit",
            // "-delete" or "-print".
            string group_name = pType.ToString().ToLower();
            string parent_key = string.Format("{0}-group-{1}-exp", group_name, args.GroupID);

            // 搜尋                    
            InvoiceSearchPanel s = new InvoiceSearchPanel();
            // Prepares the search panel for this rental kind with the all-dates option; the car
            // group filter is added only for cars.
            s.LoadOwner(pType);
            s.AddAllDate();
            if (pType == EventType.Car)
                s.ShowCarGroup();

            grid list = new grid();

            // Searching only asks the grid to reload; the filters are read inside the
            // ReloadDataRequest handler below, so each reload sees the current panel values.
            s.OnSearch += (object sender2, EventArgs e2) =>
            {
                list.ReloadData();
            };

            // 表格
            list.ReloadDataRequest += (object sender2, EventArgs e2) =>
            {
                // 每月收租項目
                string where = "";
                List<string> list_where = new List<string>();
                // The rental kind filter is always added, so the list is never empty and the
                // generated where part always starts with " and ".
                list_where.Add(string.Format(" Flat.flat_type = {0}", (int)pType));

                // Flat filters: building id (-1 means any) plus text matches on floor, block, unit
                // number, code and contract. Text values pass through Common.ReplaceSqlQuote
                // before being placed inside quotes.
                if (pType == EventType.Flat)
                {                    
                    if (s.AreaAutoID != -1)
                        list_where.Add(string.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", s.AreaAutoID));
                    if (!string.IsNullOrEmpty(s.Floor))
                        list_where.Add(string.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(s.Floor)));
                    if (!string.IsNullOrEmpty(s.Block))
                        list_where.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(s.Block)));
                    if (!string.IsNullOrEmpty(s.Number))
                        list_where.Add(string.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(s.Number)));
                    if (!string.IsNullOrEmpty(s.Code))
                        list_where.Add(string.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(s.Code)));
                    if (!string.IsNullOrEmpty(s.Contract))
                        list_where.Add(string.Format(" Flat.flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(s.Contract)));
                }
                else if (pType == EventType.Car)
                {                    
                    // Car searches use their own fields, Code3 for the plate-like flat_code and
                    // OwnerAutoID3 for the owner, with -1 meaning any owner.
                    if (!string.IsNullOrEmpty(s.Code3))
                        list_where.Add(string.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(s.Code3)));
                    if (s.OwnerAutoID3 != -1)
                        list_where.Add(string.Format(" FloorPlan.flr_own_auto_id = '{0}' ", s.OwnerAutoID3));
                }

                // The receipt number filter applies to both rental kinds and matches any part of
                // inv_code.
                if (!string.IsNullOrEmpty(s.InvoiceCode))
                    list_where.Add(string.Format(" inv_code like '%{0}%' ", Common.ReplaceSqlQuote(s.InvoiceCode)));

                DateTime StartDate;
                DateTime EndDate;
                bool IsAllDate = false;

                // Year -1 means no date limit. The current-year window computed here is not added
                // to the filter, because IsAllDate stays true.
                if (s.Year == -1)
                {
                    IsAllDate = true;
                    StartDate = new DateTime(DateTime.Today.Year, 1, 1);
                    var _DateValue = new DateTime(DateTime.Today.Year, 12, 31);
                    // The end bound is exclusive: Dec 31 plus one day is Jan 1 of the next year,
                    // and the filter uses '<'.
                    EndDate = _DateValue.AddDays(1);
                }
                else
                if (s.Month == -1)
                {
                    // A year without a month covers that whole year, from Jan 1 of year Y up to
                    // but not including Jan 1 of Y+1.
                    StartDate = new DateTime(s.Year, 1, 1);
                    var _DateValue = new DateTime(s.Year, 12, 31);
                    EndDate = _DateValue.AddDays(1);
                }
                else
                {
                    // A specific month runs from its first day to the first day of the next month.
                    // For Dec of year Y, AddMonths rolls the end to Jan 1 of Y+1.
                    StartDate = new DateTime(s.Year, s.Month, 1);
                    EndDate = StartDate.AddMonths(1);
                }

                // An explicit range replaces the year and month window, and its end date gets one
                // day added so the whole last day is included. When Year is -1 the range is still
                // not applied, because IsAllDate stays true.
                if (s.IsUseDateRange)
                {
                    StartDate = s.DateRange.StartDate.Date;
                    DateTime _EndDate = s.DateRange.EndDate.Date;
                    EndDate = _EndDate.AddDays(1);
                }

                if (!IsAllDate)
                {
                    // Dates are written as yyyy/MM/dd text with an inclusive start and an
                    // exclusive end.
                    list_where.Add(string.Format(" (exp_date >= '{0}' and exp_date < '{1}') ", StartDate.ToString("yyyy/MM/dd"), EndDate.ToString("yyyy/MM/dd")));
                }

                // Limits the list to the expense type carried in the listing's args.
                list_where.Add(string.Format(" exp_type={0} ", (int)args.Type));

                // Always true here because the rental kind filter was added; the leading " and "
                // lets the clauses follow the query's fixed where clause.
                if (list_where.Count > 0)
                {
                    where = " and " + string.Join(" and ", list_where.ToArray());
                }
                // The inner joins drop expenses that lack a matching Flat, AccountGroup or
                // FloorPlan. The left joins keep expenses with no invoice, whose inv_code becomes
                // '' through isnull. balance is computed as exp_amount - exp_deduct, acc_name is
                // returned empty, and is_checked mirrors exp_enabled.
                string query = string.Format(@"select FlatExpense.*, (exp_amount - exp_deduct) as balance, '' as acc_name, exp_enabled as is_checked
                                                                , AccountGroup.grp_name
                                                                , Flat.flat_floor, Flat.flat_block, Flat.flat_number, Flat.flat_code, Flat.flat_contract
                                                                , isnull(Invoice.inv_code,'') as inv_code, Invoice.inv_date
                                                                , Customer.cus_name
                                                                , Building.blg_name
                                                                , [Owner].own_name
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from [FlatExpense]
                                                                inner join [Flat] on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                                inner join [AccountGroup] on AccountGroup._auto_id = FlatExpense.exp_grp_auto_id
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join [Invoice] on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                                                left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                                where exp_enabled=1 and FlatExpense.exp_grp_auto_id = {0}
                                                                
                                                                {1}
                                                                order by exp_date desc", (int)args.GroupID, where);

                DataTable dt = Common.DBController.Fill(query);
                // Computed column: true once the expense carries a receipt number. Row click,
                // OnEdit and OnDelete use it to refuse changes to paid items.
                dt.Columns.Add("is_invoice", typeof(bool));
                dt.Columns["is_invoice"].Expression = "inv_code <> ''";

                // Marks with '*' the rows whose exp_flr_auto_id is above -1; rows inserted by
                // import_expense store -1 there and stay unmarked.
                dt.Columns.Add("is_auto", typeof(string));
                dt.Columns["is_auto"].DefaultValue = "";
                dt.Columns["is_auto"].Expression = "iif(exp_flr_auto_id > -1,'*','')";

                // Computed total of balance plus cost, for example balance 500 and cost 120 give
                // 620. It is shown only for group 3.
                dt.Columns.Add("overall", typeof(decimal));
                dt.Columns["overall"].DefaultValue = 0;
                dt.Columns["overall"].Expression = "balance + exp_cost";

                // Sorting by is_invoice puts unpaid rows (false) before paid ones, then the newest
                // dates first, then flat number, floor and block.
                DataView dv = new DataView(dt);
                dv.Sort = "is_invoice, exp_date desc, flat_number, flat_floor, flat_block";
                list.SetDataTable(dv);
            };
            // Loads the rows once before the columns are defined; later searches and edits call
            // ReloadData again.
            list.ReloadData();

            list.StartAddColumn();
            list.AddColumn(" ", "is_auto", 20, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            list.AddColumn("日期", "exp_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            list.AddColumn("款項名稱", "exp_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.AddColumn("金額", "balance", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            // Cost, total and note columns appear only for group id 3, the same group for which
            // ShowEditForm shows the cost fields.
            if (args.GroupID == 3)
            {
                list.AddColumn("成本", "exp_cost", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                list.AddColumn("總數", "overall", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                list.AddColumn("備註", "exp_description", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            list.AddColumn("收據編號", "inv_code", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            if (pType == EventType.Flat)
            {
                list.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("大廈名稱", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("編號", "flat_code", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("名稱", "cus_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else
            if (pType == EventType.Car)
            {
                list.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("車主", "own_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            }

            list.EndAddColumn();
            // Clicking a row edits it, guarded by the same "-edit" permission as the edit button.
            // Paid rows are refused.
            list.DataRowClicked += (object sender2, EventArgs e2) =>
            {
                if (!Common.CheckUserKey(parent_key + "-edit"))
                    return;

                DataRow _EditRow = list.GetDataRow();
                if (_EditRow != null)
                {
                    if(Convert.ToBoolean(_EditRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能修改記錄！", MessageType.Error);
                    }
                    else
                    {
                        // Unlike the edit button, this passes no expense type, so ShowEditForm's
                        // Normal default applies.
                        bool Success = ShowEditForm(_EditRow, args.GroupID);
                        if (Success)
                        {
                            // The dialog only changed the in-memory row. UpdateExpense writes it
                            // back using the row's _auto_id, and the grid reloads only when that
                            // succeeds.
                            if (InvoiceEdit.UpdateExpense(_EditRow, Convert.ToInt64(_EditRow["_auto_id"])))
                                list.ReloadData();
                        }
                    }
                }
            };

            // The listing dialog is disposed as soon as ShowDialog returns, after the user closes
            // it.
            using (EditForm _ListForm = new EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // Without a Title in the args, sender must be a button, since its Caption is used
                // as the window title.
                if (string.IsNullOrEmpty(args.Title))
                    _ListForm.Text = ((button)sender).Caption;
                else
                    _ListForm.Text = args.Title;

                _ListForm.AddButton("加入", "add", Keys.F2, true, (object sender2, ButtonClickArgs e2)
                    =>
                    {
                        // The add and edit buttons raise their own args, so the listing's
                        // InvoiceArgs are copied onto them to give OnAdd and OnEdit the group and
                        // type.
                        e2.Args = e.Args;
                        OnAdd(sender2, e2, pType);
                    }, null, Common.CheckUserKey(parent_key + "-add"));

                _ListForm.AddButton("更改", "edit", Keys.F3, true, (object sender2, ButtonClickArgs e2)
                    =>
                    {
                        e2.Args = e.Args;
                        OnEdit(sender2, e2);
                    }, null, Common.CheckUserKey(parent_key + "-edit"));

                // OnDelete reads only the grid, so it is attached directly without copying Args.
                // The print button has no handler, and the last argument of each button is its
                // permission check.
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey(parent_key + "-delete"));
                _ListForm.AddButton("列印", "print", Keys.F11, true, null, null, Common.CheckUserKey(parent_key + "-print"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, ButtonClickArgs e2) =>
                { _ListForm.Close(); });

                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                // The grid becomes the dialog's content; OnAdd, OnEdit and OnDelete reach it
                // through e.ContentControl.
                _ListForm.AddContent(list, false);
                _ListForm.AddSearch(s);
                _ListForm.ShowDialog();
            }
        }
        #endregion

        #region -- OnImport --
        /// <summary>
        /// 匯入
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnImport(object sender, ButtonClickArgs e)
        {
            // Opens the import dialog for the listing's group, then reloads the calling grid
            // whether or not the dialog returned OK.
            using (ImportExpenseForm _Form = new ImportExpenseForm())
            {
                InvoiceEdit.InvoiceArgs args = e.Args as InvoiceEdit.InvoiceArgs;
                _Form.GroupAutoID = args.GroupID;
                // The title always uses the Flat caption for the group, with the text "項目"
                // removed.
                _Form.Text = string.Format("匯入{0}應收", Common.GetGroupCaption(args.GroupID, EventType.Flat).Replace("項目", ""));
                if (_Form.ShowDialog() == DialogResult.OK) { }

                // ContentControl is the listing grid when this runs from a listing dialog; any
                // other content skips the reload.
                grid g = e.ContentControl as grid;
                if (g != null)
                {
                    g.ReloadData();
                }
            }
        }
        #endregion

        #region -- OnEdit --
        /// <summary>
        /// 編輯
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            // Edits the selected grid row in a modal ShowEditForm, passing the listing's expense
            // type, then persists the changes with InvoiceEdit.UpdateExpense and reloads. Paid
            // rows and an empty selection do nothing beyond the refusal message.
            InvoiceEdit.InvoiceArgs args = e.Args as InvoiceEdit.InvoiceArgs;
            grid g = e.ContentControl as grid;
            if (g != null)
            {
                DataRow _EditRow = g.GetDataRow();
                if (_EditRow != null)
                {
                    if(Convert.ToBoolean(_EditRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能修改記錄！", MessageType.Error);
                    }
                    else
                    {
                        bool Success = ShowEditForm(_EditRow, args.GroupID, args.Type);
                        if (Success)
                        {
                            if (InvoiceEdit.UpdateExpense(_EditRow, Convert.ToInt64(_EditRow["_auto_id"])))
                                g.ReloadData();
                        }
                    }
                }
            }
        }
        #endregion

        #region -- OnAdd --
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnAdd(object sender, ButtonClickArgs e, EventType pType)
        {
            // Creates a blank row from the grid and runs ShowAddNewRecord with pShowDialog false,
            // so no confirmation summary is shown before saving.
            InvoiceEdit.InvoiceArgs args = e.Args as InvoiceEdit.InvoiceArgs;
            grid g = e.ContentControl as grid;
            if (g != null)
            {
                // The grid reloads only when ShowAddNewRecord reports success, that is after a
                // contract was picked and the edit dialog returned OK.
                if (ShowAddNewRecord(g.GetNewRow(), args.GroupID, pType, false, args.Type))
                {
                    g.ReloadData();
                }
            }
        }
        #endregion

        #region -- OnDelete --
        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            // Deletes the selected expense after a yes/no prompt. Paid rows are refused.
            grid g = e.ContentControl as grid;
            if (g != null)
            {
                DataRow _EditRow = g.GetDataRow();
                if (_EditRow != null)
                {
                    if(Convert.ToBoolean(_EditRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能刪除記錄！", MessageType.Error);
                    }
                    else
                    {
                        if (Common.ShowMessage("是否確定刪除記錄？", MessageType.Question) == DialogResult.OK)
                        {
                            // The row is removed from FlatExpense outright rather than having
                            // exp_enabled cleared, and the grid reloads only if the statement
                            // succeeds.
                            long _AutoID = Convert.ToInt64(_EditRow["_auto_id"]);
                            if (Common.DBController.ExecuteQuery(string.Format("delete from [FlatExpense] where _auto_id = {0}", _AutoID)))
                            {
                                g.ReloadData();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region -- ShowEditForm --
        /// <summary>
        /// 顯示編輯窗口
        /// </summary>
        /// <param name="pDataRow">資料</param>
        /// <returns></returns>
        public static bool ShowEditForm(DataRow pDataRow, long pGroupAutoID = -1, ExpenseType pExpenseType = ExpenseType.Normal)
        {
            // Builds a new editor for each call. Returns true only when the dialog closes with OK,
            // which happens only through OnSaveData after a valid save into pDataRow. The row is
            // changed in memory only.
            bool Success = false;
            ExpenseEdit _Edit = new ExpenseEdit();
            _Edit.Type = pExpenseType;
            // LoadData runs before the account list exists, so its account selection cannot settle
            // yet; the Shown handler below repeats the load once the list is bound.
            if (pDataRow != null)
                _Edit.LoadData(pDataRow);

            _Edit.LoadAccount(-1);  // 暫時顯示所有帳目種類
            // Maintenance entries relabel the account caption and drop the price row, leaving
            // name, account and date; the cost row appears only for group 3.
            if (pExpenseType == ExpenseType.Maintenance)
            {
                _Edit.ExpenseCaption = "成本項目:";
                _Edit.HidePricePanel();
            }

            if (pGroupAutoID == 3)   // 增減租項目
                _Edit.ShowCostPanel();

            using (editform _ListForm = new editform())
            {
                // The buttons sit at the bottom here, while the listing dialogs place them at the
                // top.
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;

                if (pExpenseType == ExpenseType.Maintenance)
                    _ListForm.Text = "成本項目";
                else
                    _ListForm.Text = "支付項目";

                // 說明
                _ListForm.AddButton("說明", "help", Keys.F1);
                // 儲存改動
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                // 關閉窗口
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender2, ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit);
                // With no row, there is no Shown handler and CurrentDataRow stays null, so saving
                // always fails.
                if (pDataRow != null)
                {
                    // Runs after the account list is bound. Stored rows, which have an _auto_id,
                    // are reloaded so the account selection lands. New rows instead get a
                    // generated name and default amount from the preselected account.
                    _ListForm.Shown += (object sender, EventArgs e) =>
                    {
                        if (_Edit.CurrentDataRow != null && !_Edit.CurrentDataRow.IsNull("_auto_id"))
                        {
                            _Edit.LoadData(_Edit.CurrentDataRow);

                        }
                        else
                            _Edit.RefreshName();
                    };
                }

                // Closing with the close button or the window frame leaves Success false, so
                // callers skip persisting.
                if (_ListForm.ShowDialog() == DialogResult.OK) { Success = true; }
            }
            return Success;
        }

        /// <summary>
        /// 儲存
        /// </summary>
        /// <param name="sender">發送者</param>
        /// <param name="e">按鍵類別</param>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            // The dialog passes its hosted editor as ContentControl, and any other content is
            // ignored.
            ExpenseEdit c = e.ContentControl as ExpenseEdit;
            if (c != null)
            {
                // Invalid input shows a message and leaves the dialog open so the user can correct
                // it.
                if (c.IsValid())
                {
                    long pNewAutoID = -1;
                    if (c.SaveData(ref pNewAutoID))
                    {
                        // Setting DialogResult on the modal form ends its ShowDialog, which
                        // ShowEditForm reads as success.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        #endregion

        #region -- aAccount_SelectedIndexChanged --
        private void aAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips regeneration while data is being loaded programmatically.
            if (_Loading) return;

            RefreshName();
        }

        /// <summary>
        /// Regenerates the name and amount from the selected account. The default name is the
        /// date's month, the text "月份" and the account text, for example month 3 gives "3 月份"
        /// followed by the account name. A non-empty acc_format replaces it through
        /// Common.FormatDisplay with the date.
        /// </summary>
        public void RefreshName()
        {
            // Before LoadAccount has bound a list, nothing changes; this is what makes the
            // constructor's ClearData call harmless.
            if (aAccount.DataSource != null)
            {
                if (aAccount.SelectedValue != null)
                {
                    aName.Text = string.Format("{0} 月份{1}", aDate.Value.Month, aAccount.Text);
                    // Only a bound DataRowView provides acc_format and acc_default. Without one,
                    // the month-based name stays and the amount is untouched.
                    DataRowView _DataRowView = aAccount.SelectedItem as DataRowView;
                    if (_DataRowView != null)
                    {
                        string _Format = _DataRowView["acc_format"].ToString();
                        if (!string.IsNullOrEmpty(_Format))
                        {
                            aName.Text = Common.FormatDisplay(_Format, aDate.Value);
                        }

                        // Resets the amount to the account's acc_default (0 when null), so
                        // changing the account or the date discards a typed amount.
                        decimal default_amount = Convert.ToDecimal(main.GetValue(_DataRowView.Row, "acc_default", 0));
                        aAmount.SetValue(default_amount.ToString(), Common.PriceFormat);
                    }
                }
                else
                    aName.Text = "";
            }
        }
        #endregion

        #region -- aDate_ValueChanged --
        /// <summary>
        /// Changing the date regenerates the name, since the month is part of it, and also resets
        /// the amount.
        /// </summary>
        private void aDate_ValueChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            RefreshName();
        }
        #endregion

        /// <summary>
        /// 匯入
        /// </summary>        
        public static void Import()
        {
            // Reads the first worksheet of a chosen Excel file and checks each row against the
            // database. It then shows the valid rows in a preview dialog, where the import button
            // inserts them. Rows that fail the checks are left out of the preview and only counted
            // in a red label.
            List<string> _ErrorList = new List<string>();
            // Used only to load and read the workbook; it is never displayed.
            SpreadsheetControl spControl = new SpreadsheetControl();

            DataTable _ImportDataTable = new DataTable();

            // 匯入選項
            CheckBox _UseContractExtraExpCheckBox = new CheckBox();
            _UseContractExtraExpCheckBox.Text = "匯入至「租約」中的「費用資料」";
            _UseContractExtraExpCheckBox.AutoSize = false;
            _UseContractExtraExpCheckBox.TextAlign = ContentAlignment.MiddleLeft;
            _UseContractExtraExpCheckBox.Padding = new Padding(10, 5, 5, 5);
            _UseContractExtraExpCheckBox.Height = 50;
            _UseContractExtraExpCheckBox.Font = Common.GetFont(14);

            // Grid
            GridControl _Grid = new GridControl();
            GridView _View = new GridView();
            _Grid.MainView = _View;
            Common.InitGridControl(_Grid, Common.GetFont(12), false);
            _View.OptionsView.ShowFooter = true;

            // DataTable
            _ImportDataTable.Columns.Add("flat_auto_id", typeof(long));
            _ImportDataTable.Columns.Add("flat_contract", typeof(string));
            _ImportDataTable.Columns.Add("date", typeof(DateTime));
            _ImportDataTable.Columns.Add("acc_auto_id", typeof(long));
            _ImportDataTable.Columns.Add("acc_grp_auto_id", typeof(long));
            _ImportDataTable.Columns.Add("acc_name", typeof(string));
            _ImportDataTable.Columns.Add("flat_flr_auto_id", typeof(long));
            _ImportDataTable.Columns.Add("flr_name", typeof(string));
            _ImportDataTable.Columns.Add("exp_name", typeof(string));
            _ImportDataTable.Columns.Add("exp_type", typeof(int));
            _ImportDataTable.Columns.Add("exp_amount", typeof(decimal));
            _ImportDataTable.Columns.Add("result", typeof(string));

            // Only the human-readable columns are shown; the id columns stay hidden in the grid.
            Common.AddNewColumn(_View, "迷你倉", "flr_name", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_View, "租約編號", "flat_contract", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_View, "日期", "date", 80, DevExpress.Utils.FormatType.DateTime, Common.DateFormat, DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(_View, "支出項目", "acc_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_View, "名稱", "exp_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(_View, "金額", "exp_amount", 80, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(_View, "匯入結果", "result", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel Files (*.xls,*.xlsx)|*.xls;*.xlsx|All Files (*.*)|*.*";
            ofd.CheckFileExists = true;
            ofd.ShowReadOnly = false;
            // Cancelling the file dialog ends the method without showing anything.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string _FilePath = ofd.FileName;
                try
                {
                    // If the document fails to load, the loop is skipped and an empty preview
                    // still opens.
                    if (spControl.LoadDocument(ofd.FileName))
                    {
                        Worksheet worksheet = spControl.Document.Worksheets[0];

                        int _RowCount = 0;
                        // Row index 0 is treated as a header. LastUsedIndex is inclusive, so a
                        // sheet with a header and three data rows reads indexes 1 to 3. Columns A
                        // to E hold contract, date, account name, expense name and amount.
                        for (int _r = 1; _r <= worksheet.Rows.LastUsedIndex; _r++)
                        {
                            string flat_contract = get_cell_text(worksheet.Cells[_r, 0], "");
                            // An empty date cell falls back to today.
                            DateTime date = get_cell_date(worksheet.Cells[_r, 1], DateTime.Now.Date);
                            string acc_name = get_cell_text(worksheet.Cells[_r, 2], "");
                            string exp_name = get_cell_text(worksheet.Cells[_r, 3], "");
                            decimal exp_amount = get_cell_decimal(worksheet.Cells[_r, 4], 0);

                            // 檢查
                            long acc_auto_id = -1;
                            long acc_grp_auto_id = -1;
                            long flat_auto_id = -1;
                            long flat_flr_auto_id = -1;
                            string flr_name = "";
                            bool ok = true;

                            // 支出項目
                            DataTable dtAccount = Common.DBController.Fill(string.Format("select * from Account where acc_name = '{0}'", Common.ReplaceSqlQuote(acc_name)));
                            if (dtAccount.Rows.Count > 0)
                            {
                                acc_auto_id = Convert.ToInt64(dtAccount.Rows[0]["_auto_id"].ToString());
                                acc_grp_auto_id = Convert.ToInt64(dtAccount.Rows[0]["acc_grp_auto_id"].ToString());
                            }

                            // 租約編號
                            DataTable dtFlat = Common.DBController.Fill(string.Format(@"select Flat.*, FloorPlan.flr_caption from Flat left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id where flat_contract = '{0}'", Common.ReplaceSqlQuote(flat_contract)));
                            if (dtFlat.Rows.Count > 0)
                            {
                                flat_auto_id = Convert.ToInt64(dtFlat.Rows[0]["_auto_id"].ToString());
                                flat_flr_auto_id = Convert.ToInt64(dtFlat.Rows[0]["flat_flr_auto_id"].ToString());
                                flr_name = dtFlat.Rows[0]["flr_caption"].ToString();
                            }

                            if (ok)
                            {
                                // Ids are -1 until found, so any id of zero or below counts as not
                                // found. Each row reports only its first failing check.
                                if (acc_auto_id <= 0 || acc_grp_auto_id <= 0)
                                {
                                    ok = false;
                                    // The reported number is the zero-based sheet index, so
                                    // spreadsheet row 2 appears as "Row: 1".
                                    _ErrorList.Add(string.Format("Row: {0} - {1}", _r, "找不到支出項目！"));
                                }
                            }

                            if (ok)
                            {
                                if (flat_auto_id <= 0 || flat_flr_auto_id <= 0)
                                {
                                    ok = false;
                                    _ErrorList.Add(string.Format("Row: {0} - {1}", _r, "找不到合約編號！"));
                                }
                            }

                            if (ok)
                            {
                                // Only rows passing both checks enter the preview and the later
                                // import.
                                DataRow newRow = _ImportDataTable.NewRow();

                                newRow["flat_auto_id"] = flat_auto_id;
                                newRow["flat_contract"] = flat_contract;
                                newRow["date"] = date;

                                newRow["acc_auto_id"] = acc_auto_id;
                                newRow["acc_grp_auto_id"] = acc_grp_auto_id;
                                newRow["acc_name"] = acc_name;

                                newRow["flat_flr_auto_id"] = flat_flr_auto_id;
                                newRow["flr_name"] = flr_name;

                                newRow["exp_name"] = exp_name;
                                newRow["exp_type"] = 1;   // 應收
                                newRow["exp_amount"] = exp_amount;

                                _ImportDataTable.Rows.Add(newRow);
                            }

                            _RowCount += 1;
                        }
                    }

                    using (editform _ListForm = new editform())
                    {
                        _Grid.Size = new Size(1000, 600);
                        _Grid.DataSource = new DataView(_ImportDataTable);

                        _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                        _ListForm.Text = string.Format("匯入應收費用");

                        // 匯入
                        button _ImportButton = null;
                        // The variable is declared first so the handler can disable this same
                        // button once the import starts.
                        _ImportButton = _ListForm.AddButton("匯入", "save", Keys.F4, true, (object sender, ButtonClickArgs e) =>
                        {
                            // An empty preview makes the button do nothing.
                            if (_ImportDataTable.Rows.Count > 0)
                            {
                                if (Common.ShowMessage("是否確定匯入這些應收費用？", MessageType.Question) == DialogResult.OK)
                                {
                                    _ListForm.Cursor = Cursors.WaitCursor;

                                    // The checkbox is read once, so every row in this run goes to
                                    // the same destination.
                                    var auto_plus_info = _UseContractExtraExpCheckBox.Checked;
                                    // Lets the wait cursor and the disabled button repaint before
                                    // the inserts block the UI thread.
                                    Application.DoEvents();

                                    // Validation errors from reading are discarded; from here the
                                    // list counts insert failures only.
                                    _ErrorList.Clear();
                                    // The button is not re-enabled later in this handler, so a run
                                    // that reports failures cannot be started again from this
                                    // dialog.
                                    if (_ImportButton != null)
                                        _ImportButton.Enabled = false;

                                    // Counts successful inserts. It becomes the extra item index
                                    // and key suffix, item_exp_0, item_exp_1 and so on, and a
                                    // failed row does not use up an index.
                                    int _ItemIndex = 0;
                                    // Maps each contract id to its floor plan id. Repeated
                                    // contracts collapse into one entry, so each contract's extra
                                    // expenses are regenerated once.
                                    var update_list = new Dictionary<long, long>();
                                    foreach (DataRow row in _ImportDataTable.Rows)
                                    {
                                        long flat_auto_id = Convert.ToInt64(row["flat_auto_id"]);
                                        long flat_flr_auto_id = Convert.ToInt64(row["flat_flr_auto_id"]);
                                        string error = "";
                                        if (auto_plus_info)
                                        {
                                            error = import_plus_info(row, "item_exp_", _ItemIndex);
                                            // The contract is recorded even when its insert later
                                            // fails; the failure check below still prevents any
                                            // regeneration in that case.
                                            update_list[flat_auto_id] = flat_flr_auto_id;
                                        }
                                        else
                                        {
                                            error = import_expense(row);
                                        }

                                        // Empty text means success; otherwise the database error
                                        // shows in the preview's result column.
                                        row["result"] = error;
                                        if (!string.IsNullOrEmpty(error))
                                        {
                                            _ErrorList.Add(error);
                                        }
                                        else
                                        {
                                            _ItemIndex += 1;
                                        }
                                    }

                                    // Any failure stops the run here: successful inserts stay in
                                    // the database, no contract is regenerated, and the dialog
                                    // stays open showing per-row results.
                                    if (_ErrorList.Count > 0)
                                    {
                                        Common.ShowMessage(string.Format("{0} 筆記錄未能匯入！", _ErrorList.Count), MessageType.Error);
                                    }
                                    else
                                    {
                                        if (update_list.Count > 0)
                                        {
                                            foreach (long xx in update_list.Keys)
                                            {
                                                // Rebuilds each affected contract's extra expenses
                                                // from its floor plan after all inserts succeeded.
                                                FloorPlanContractEdit.RegenerateExtraExpense(xx, update_list[xx]);
                                            }
                                        }

                                        // Reached only with no failures, so the table's row count
                                        // equals the number inserted.
                                        Common.ShowMessage(string.Format("已成功匯入 {0} 筆記錄。", _ImportDataTable.Rows.Count), MessageType.Information);
                                        _ListForm.Close();
                                    }

                                    _ListForm.Cursor = Cursors.Default;
                                }
                            }


                        });

                        _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, ButtonClickArgs e2) =>
                        { _ListForm.Close(); });
                        _ListForm.RefreshButton();

                        // Shows how many sheet rows were rejected during reading; those rows do
                        // not appear in the grid.
                        if (_ErrorList.Count > 0)
                        {
                            Label _ErrorLabel = new Label();
                            _ErrorLabel.Padding = new Padding(5);
                            _ErrorLabel.AutoSize = false;
                            _ErrorLabel.Height = 40;
                            _ErrorLabel.Text = string.Format("{0} 筆記錄資料不正確。", _ErrorList.Count);
                            _ErrorLabel.ForeColor = Color.Red;
                            _ErrorLabel.BackColor = Color.White;
                            _ListForm.AddSearch(_ErrorLabel);
                        }

                        _ListForm.AddSearch(_UseContractExtraExpCheckBox);
                        _ListForm.AddContent(_Grid);

                        if (_ListForm.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while loading, reading or showing the preview is reported as a
                    // message instead of propagating.
                    Common.ShowMessage(ex.Message, MessageType.Error);
                }

            }
        }

        /// <summary>
        /// Returns the cell value's text, or the default when the value is null.
        /// </summary>
        internal static string get_cell_text(Cell pCell, string pDefault)
        {
            if (pCell.Value != null)
                return pCell.Value.ToString();
            else
                return pDefault;
        }

        /// <summary>
        /// Returns the cell's numeric value as a decimal, or the default when the value is null.
        /// </summary>
        internal static decimal get_cell_decimal(Cell pCell, decimal pDefault)
        {
            if (pCell.Value != null)
                return Convert.ToDecimal(pCell.Value.NumericValue);
            else
                return pDefault;
        }

        /// <summary>
        /// Returns the cell's date value, or the default when the value is null.
        /// </summary>
        internal static DateTime get_cell_date(Cell pCell, DateTime pDefault)
        {
            if (pCell.Value != null)
                return pCell.Value.DateTimeValue;
            else
                return pDefault;
        }

        /// <summary>
        /// 支付項目
        /// </summary>
        /// <param name="pDataRow"></param>
        /// <returns></returns>
        internal static string import_expense(DataRow pDataRow)
        {
            // Inserts one preview row into FlatExpense as a parameterised command. Returns an
            // empty string on success and the controller's error text on failure, and the caller
            // tests it with string.IsNullOrEmpty.
            string Message = "";
            string cmd = @"INSERT INTO [FlatExpense]
                                               ([exp_flat_auto_id]
                                               ,[exp_acc_auto_id]
                                               ,[exp_inv_auto_id]
                                               ,[exp_grp_auto_id]
                                               ,[exp_remark]
                                               ,[exp_date]
                                               ,[exp_amount]
                                               ,[exp_deduct]
                                               ,[exp_type]
                                               ,[exp_enabled]
                                               ,[exp_flr_auto_id]
                                                ,[exp_cost]
                                                ,[exp_description]
                                                ,[exp_pro_auto_id])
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
                                                ,@12
                                                ,@13
                                                ,@14)";

            CommandInfo cmdInfo = new CommandInfo(cmd);
            cmdInfo.AddParameter("@1", System.Data.DbType.Int64, pDataRow["flat_auto_id"]);
            cmdInfo.AddParameter("@2", System.Data.DbType.Int64, pDataRow["acc_auto_id"]);
            // Fixed values: no invoice (-1), no deduction, enabled, exp_flr_auto_id -1, zero cost,
            // empty description and exp_pro_auto_id -1. The flr value of -1 is why the listing
            // shows no '*' for these rows.
            cmdInfo.AddParameter("@3", System.Data.DbType.Int64, -1);
            cmdInfo.AddParameter("@4", System.Data.DbType.Int64, pDataRow["acc_grp_auto_id"]);
            cmdInfo.AddParameter("@5", System.Data.DbType.String, pDataRow["exp_name"]);
            cmdInfo.AddParameter("@6", System.Data.DbType.DateTime, pDataRow["date"]);
            cmdInfo.AddParameter("@7", System.Data.DbType.Decimal, pDataRow["exp_amount"]);
            cmdInfo.AddParameter("@8", System.Data.DbType.Decimal, 0);
            cmdInfo.AddParameter("@9", System.Data.DbType.Decimal, pDataRow["exp_type"]);
            cmdInfo.AddParameter("@10", System.Data.DbType.Int32, 1);
            cmdInfo.AddParameter("@11", System.Data.DbType.Int64, -1);
            cmdInfo.AddParameter("@12", System.Data.DbType.Decimal, 0);
            cmdInfo.AddParameter("@13", System.Data.DbType.String, "");
            cmdInfo.AddParameter("@14", System.Data.DbType.Int64, -1);
            bool Success = Common.DBController.Execute(cmdInfo);
            if (Success)
            {
                Message = "";
            }
            else
            {
                Message = cmdInfo.ErrorMessage;
            }
            return Message;
        }

        /// <summary>
        /// 貸項
        /// </summary>
        /// <param name="pDataRow"></param>
        /// <returns></returns>
        internal static string import_plus_info(DataRow pDataRow, string pKey, int pIndex)
        {
            // Inserts one preview row into FlatExtraInfo as a contract extra item. Returns an
            // empty string on success or the controller's error text on failure.
            string Message = "";

            long flat_auto_id = Convert.ToInt64(main.GetValue(pDataRow, "flat_auto_id", -1));
            long acc_auto_id = Convert.ToInt64(main.GetValue(pDataRow, "acc_auto_id", -1));
            string fex_key = pKey;
            string fex_amountname = pDataRow["exp_name"].ToString();
            decimal fex_price = Convert.ToDecimal(main.GetValue(pDataRow, "exp_amount", 0));
            // Quantity is fixed at 1, so the total equals the price; an amount of 350 gives 350.
            decimal fex_qty = 1;
            decimal fex_total = fex_price * fex_qty;
            string fex_text1 = "";
            string fex_text2 = pDataRow["exp_name"].ToString();

            // The start date is marked as used and the end date as not used; the end date is
            // always stored as null.
            int fex_startdate_enabled = 1;
            int fex_enddate_enabled = 0;
            DateTime? fex_startdate;
            DateTime? fex_enddate;
            // A missing date is stored as DBNull through the null start date.
            if (pDataRow.IsNull("date"))
                fex_startdate = null;
            else
                fex_startdate = Convert.ToDateTime(pDataRow["date"]);

            // The key is rebuilt from the literal prefix and pIndex, replacing the pKey value
            // assigned above; pIndex 2 gives "item_exp_2".
            fex_key = string.Format("{0}{1}", "item_exp_", pIndex);
            fex_enddate = null;

            string cmd = @"INSERT INTO [FlatExtraInfo]
                                       ([fex_flat_auto_id]
                                       ,[fex_key]
                                       ,[fex_type]
                                       ,[fex_index]
                                       ,[fex_price]
                                       ,[fex_qty]
                                       ,[fex_total]
                                       ,[fex_amount]
                                       ,[fex_amountname]
                                       ,[fex_text1]
                                       ,[fex_text2]
                                       ,[fex_text3]
                                        ,[fex_startdate]
                                        ,[fex_enddate]
                                        ,[fex_isexp]
                                        ,[fex_acc_auto_id]
                                        ,[fex_group]
                                        ,[fex_unit]
                                        ,[fex_use_qty]
                                        ,[fex_use_enddate])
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
                                       ,@12
                                        ,@13
                                        ,@14
                                        ,@15
                                        ,@16
                                        ,@17
                                        ,@18
                                        ,@19
                                        ,@20)";

            CommandInfo cmdInfo = new CommandInfo(cmd);
            cmdInfo.AddParameter("@1", DbType.Int64, flat_auto_id);
            cmdInfo.AddParameter("@2", DbType.String, fex_key);
            // fex_type 3 and fex_isexp 1 are written as fixed values for every imported item.
            cmdInfo.AddParameter("@3", DbType.Int32, 3);
            cmdInfo.AddParameter("@4", DbType.Int32, pIndex);
            cmdInfo.AddParameter("@5", DbType.Decimal, fex_price);
            cmdInfo.AddParameter("@6", DbType.Int32, fex_qty);
            // The computed total goes into fex_amount (@8), while fex_total (@7) receives 0.
            cmdInfo.AddParameter("@7", DbType.Decimal, 0);
            cmdInfo.AddParameter("@8", DbType.Decimal, fex_total);
            cmdInfo.AddParameter("@9", DbType.String, fex_amountname);
            cmdInfo.AddParameter("@10", DbType.String, "");   // 暫時無資料
            cmdInfo.AddParameter("@11", DbType.String, fex_text2);
            cmdInfo.AddParameter("@12", DbType.String, "");
            if (fex_startdate == null)
                cmdInfo.AddParameter("@13", DbType.DateTime, DBNull.Value);
            else
                cmdInfo.AddParameter("@13", DbType.DateTime, fex_startdate.Value);

            if (fex_enddate == null)
                cmdInfo.AddParameter("@14", DbType.DateTime, DBNull.Value);
            else
                cmdInfo.AddParameter("@14", DbType.DateTime, fex_enddate.Value);

            cmdInfo.AddParameter("@15", DbType.Int32, 1);
            cmdInfo.AddParameter("@16", DbType.Int64, acc_auto_id);
            cmdInfo.AddParameter("@17", DbType.Int32, fex_startdate_enabled);
            cmdInfo.AddParameter("@18", DbType.String, fex_text1);   // fex_unit
            cmdInfo.AddParameter("@19", DbType.Int32, 1);   // fex_use_qty
            cmdInfo.AddParameter("@20", DbType.Int32, fex_enddate_enabled);
            if (Common.DBController.Execute(cmdInfo))
            {
            }
            else
            {
                Message = cmdInfo.ErrorMessage;
            }
            return Message;
        }

        /// <summary>
        /// 加入新記錄 (成本、增減租、貸項項目)
        /// </summary>
        /// <param name="_NewRow">資料</param>
        /// <param name="pGroupAutoID">群組 ID</param>
        /// <returns></returns>
        public static bool ShowAddNewRecord(DataRow _NewRow, long pGroupAutoID, EventType pType, bool pShowDialog = true, ExpenseType pExpenseType = ExpenseType.Normal)
        {
            // Lets the user pick a contract, edit the new row, optionally confirm a summary, then
            // stores it with InvoiceEdit.AddExpense. Returns false when no contract is picked, no
            // row is given, or the edit dialog or confirmation is cancelled.
            bool Success = false;
            DataRow _FlatData = FloorPlanContractEdit.OnShowSearchListing("", "", pType);
            if (_FlatData != null)
            {
                long _FlatAutoID = Convert.ToInt64(_FlatData["_auto_id"]);
                if (_NewRow != null)
                {
                    // SaveData writes is_checked, so the column is added to a table that lacks it
                    // before the editor runs.
                    if (!_NewRow.Table.Columns.Contains("is_checked"))
                        _NewRow.Table.Columns.Add("is_checked", typeof(bool));

                    // The group is passed so group 3 shows the cost fields. pExpenseType is not
                    // passed here; it is used only for AddExpense below.
                    bool _Success = ShowEditForm(_NewRow, pGroupAutoID);
                    if (_Success)
                    {
                        string message = "";
                        if (pType == EventType.Flat)
                        {
                            // Placeholders 4 and 5 are the floor and block, printed after the flat
                            // code, and the amount is formatted with thousands separators and no
                            // decimals.
                            message = string.Format(@"請確定是否新增以下資料︰
迷你倉: {0} {1} {2} {4} {5}
租約編號: {3}
款項: {6}
金額: {7:n0}
                                                ", _FlatData["blg_name"], _FlatData["flr_caption"], _FlatData["flat_code"], _FlatData["flat_contract"], _FlatData["flr_floor"], _FlatData["flr_block"], _NewRow["exp_remark"], _NewRow["exp_amount"]);
                        }
                        else
                        if (pType == EventType.Car)
                        {
                            message = string.Format(@"請確定是否新增以下資料︰
車輛: {0} {1} {2} {3}
款項: {4}
金額: {5:n0}
                                                ", _FlatData["flat_code"], "", "", "", _NewRow["exp_remark"], _NewRow["exp_amount"]);
                        }

                        // With pShowDialog false, as OnAdd passes, the summary is skipped and the
                        // row is stored directly.
                        if (!pShowDialog || Common.ShowMessage(message, MessageType.Question) == DialogResult.OK)
                        {
                            _NewRow["exp_flat_auto_id"] = _FlatAutoID;
                            _NewRow["exp_grp_auto_id"] = pGroupAutoID;
                            // A new expense starts unpaid; -1 is the value import_expense also
                            // uses for "no invoice".
                            _NewRow["exp_inv_auto_id"] = -1;

                            // The success message and the true result follow without checking what
                            // AddExpense reports.
                            InvoiceEdit.AddExpense(_NewRow, -1, pExpenseType);
                            Common.ShowMessage("應收費用已儲存。", MessageType.Information);
                            Success = true;
                        }
                    }
                }
            }
            return Success;
        }

        #endregion

        #region [ 設計 ]

        /// <summary>
        /// Disposes the designer component container when present; base.Dispose then releases the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The price panel at y 135 (height 37) and the cost panel at y 173
        /// (height 167) are the figures that HideCostPanel, ShowCostPanel and HidePricePanel use
        /// for their height arithmetic.
        /// </summary>
        private void InitializeComponent()
        {
            this.aAccount = new ComboBox();
            this.aAmount = new numberinput();
            this.label2 = new Label();
            this.aName = new TextBox();
            this.aExpenseCaption = new Label();
            this.label3 = new Label();
            this.aDate = new DateTimePicker();
            this.label10 = new Label();
            this.aCost = new numberinput();
            this.label1 = new Label();
            this.aRemark = new TextBox();
            this.label29 = new Label();
            this.aCostPanel = new Panel();
            this.aPricePanel = new Panel();
            this.aCostPanel.SuspendLayout();
            this.aPricePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aAccount
            // 
            this.aAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aAccount.FormattingEnabled = true;
            this.aAccount.Location = new Point(102, 57);
            this.aAccount.Name = "aAccount";
            this.aAccount.Size = new Size(158, 28);
            this.aAccount.TabIndex = 1;
            this.aAccount.SelectedIndexChanged += new EventHandler(this.aAccount_SelectedIndexChanged);
            // 
            // aAmount
            // 
            this.aAmount.Location = new Point(56, 5);
            this.aAmount.Name = "aAmount";
            this.aAmount.Size = new Size(116, 28);
            this.aAmount.TabIndex = 3;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(45, 20);
            this.label2.TabIndex = 27;
            this.label2.Text = "金額:";
            // 
            // aName
            // 
            this.aName.Location = new Point(102, 101);
            this.aName.Name = "aName";
            this.aName.Size = new Size(383, 28);
            this.aName.TabIndex = 2;
            // 
            // aExpenseCaption
            // 
            this.aExpenseCaption.AutoSize = true;
            this.aExpenseCaption.Location = new Point(17, 60);
            this.aExpenseCaption.Name = "aExpenseCaption";
            this.aExpenseCaption.Size = new Size(77, 20);
            this.aExpenseCaption.TabIndex = 31;
            this.aExpenseCaption.Text = "支出項目:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(49, 105);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 20);
            this.label3.TabIndex = 32;
            this.label3.Text = "名稱:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = DateTimePickerFormat.Custom;
            this.aDate.Location = new Point(102, 14);
            this.aDate.Name = "aDate";
            this.aDate.Size = new Size(158, 28);
            this.aDate.TabIndex = 0;
            this.aDate.ValueChanged += new EventHandler(this.aDate_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(49, 18);
            this.label10.Name = "label10";
            this.label10.Size = new Size(45, 20);
            this.label10.TabIndex = 34;
            this.label10.Text = "日期:";
            // 
            // aCost
            // 
            this.aCost.Location = new Point(56, 9);
            this.aCost.Name = "aCost";
            this.aCost.Size = new Size(116, 28);
            this.aCost.TabIndex = 4;
            this.aCost.Text = "0";
            this.aCost.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 20);
            this.label1.TabIndex = 36;
            this.label1.Text = "成本:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new Point(56, 50);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = ScrollBars.Both;
            this.aRemark.Size = new Size(383, 105);
            this.aRemark.TabIndex = 5;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(3, 50);
            this.label29.Name = "label29";
            this.label29.Size = new Size(45, 20);
            this.label29.TabIndex = 37;
            this.label29.Text = "備註:";
            // 
            // aCostPanel
            // 
            this.aCostPanel.Controls.Add(this.label1);
            this.aCostPanel.Controls.Add(this.aRemark);
            this.aCostPanel.Controls.Add(this.aCost);
            this.aCostPanel.Controls.Add(this.label29);
            this.aCostPanel.Location = new Point(47, 173);
            this.aCostPanel.Name = "aCostPanel";
            this.aCostPanel.Size = new Size(456, 167);
            this.aCostPanel.TabIndex = 4;
            // 
            // aPricePanel
            // 
            this.aPricePanel.Controls.Add(this.label2);
            this.aPricePanel.Controls.Add(this.aAmount);
            this.aPricePanel.Location = new Point(47, 135);
            this.aPricePanel.Name = "aPricePanel";
            this.aPricePanel.Size = new Size(456, 37);
            this.aPricePanel.TabIndex = 3;
            // 
            // ExpenseEdit
            // 
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.aPricePanel);
            this.Controls.Add(this.aCostPanel);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aAccount);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.aExpenseCaption);
            this.Controls.Add(this.label3);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Margin = new Padding(5);
            this.Name = "ExpenseEdit";
            this.Size = new Size(516, 366);
            this.aCostPanel.ResumeLayout(false);
            this.aCostPanel.PerformLayout();
            this.aPricePanel.ResumeLayout(false);
            this.aPricePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
