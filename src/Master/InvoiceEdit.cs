using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb;
using memdb.controls;
using rental.General;
using EvlaViaCore.Database;
using MessageType = EvlaViaCore.General.Message.MessageType;

namespace rental.Master
{
    /// <summary> 繳款 </summary>
    public class InvoiceEdit : UserControl
    {
        #region [ 參數 ]

        /// <summary>
        /// 繳款記錄及應收列表的參數
        /// </summary>
        public class InvoiceArgs
        {
            /// <param name="pTitle">列表標題，空白時用按鍵文字</param>
            /// <param name="pGroupID">帳目群組 ID</param>
            /// <param name="pFlatAutoID">租約 ID，-1 為所有租約</param>
            /// <param name="pAllowEdit">列表是否可加入、更改及刪除</param>
            /// <param name="pType">支出類別</param>
            public InvoiceArgs(string pTitle, long pGroupID, long pFlatAutoID, bool pAllowEdit, ExpenseType pType)
            {
                Title = pTitle;
                GroupID = pGroupID;
                FlatAutoID = pFlatAutoID;
                AllowEdit = pAllowEdit;
                Type = pType;
            }

            /// <summary> 列表標題 </summary>
            public string Title { get; set; }

            /// <summary> 帳目群組 ID </summary>
            public long GroupID { get; set; }

            /// <summary> 租約 ID，-1 為所有租約 </summary>
            public long FlatAutoID { get; set; }

            /// <summary> 列表是否可加入、更改及刪除 </summary>
            public bool AllowEdit { get; set; }

            /// <summary> 支出類別 </summary>
            public ExpenseType Type { get; set; }

            /// <summary> 顯示迷你倉搜尋 </summary>
            public bool ShowFlatFilter { get; set; }
        }

        #endregion

        #region [ 控制項 ]

        private Label label1;
        private TextBox aFlatCode;
        private Button aSelectFlat;
        private Label label2;
        private Label aCustomer;
        private Label label3;
        private TextBox aCode;
        private Label label4;
        private DateTimePicker aDate;
        private Label label5;
        private ListingCommand aMethod;
        private Label label6;
        private TextBox aRef;
        private Label label7;
        private TextBox aRemark;
        private Label label8;
        private Label aTotal;
        private Label label9;
        private numberinput aPayAmount;
        private CheckBox aPaid;
        private Button aCheckAll;
        private Button aUncheckAll;
        private ExpenseGridControl aGrid;
        private Panel aTopPanel;
        private IContainer components = null;

        #endregion

        #region [ 變數 ]

        /// <summary> 目前記錄 (Invoice)，新增時為 null </summary>
        public DataRow CurrentDataRow = null;

        /// <summary> 帳目群組 ID </summary>
        public long GroupAutoID = -1;

        /// <summary> 租約 ID </summary>
        public long FlatAutoID = -1;

        /// <summary> 客戶 ID </summary>
        public long CustomerAutoID = -1;

        /// <summary> 租約種類 </summary>
        public EventType EventType = EventType.Flat;

        /// <summary> 新增時預覽的收據編號，儲存時若未被改動便正式取號 </summary>
        string _PeekCode = "";

        #endregion

        #region [ 介面 ]

        public InvoiceEdit()
        {
            InitializeComponent();
            aMethod.Type = ListingType.PayMethod;
            aMethod.Caption = "付款方式";
            aMethod.LoadData();
            // Ticking or unticking an item updates the total, and with it the received amount
            // wherever RefreshTotal allows.
            aGrid.ItemChanged += (sender, e) =>
            {
                RefreshTotal();
            };
            // Without the amend key the received amount always follows the ticked total.
            aPayAmount.ReadOnly = !Common.CheckUserKey("invoice-amend");
        }

        #endregion

        #region [ 基本方法 ]

        /// <summary>
        /// 加載資料
        /// </summary>
        /// <param name="pDataRow">繳款記錄 (Invoice)，null 為新增</param>
        /// <param name="pGroupAutoID">帳目群組 ID</param>
        /// <param name="pFlatAutoID">租約 ID，-1 由用戶選擇</param>
        public void LoadData(DataRow pDataRow, long pGroupAutoID, long pFlatAutoID)
        {
            // CurrentDataRow must be set before LoadFlat, which reads its _auto_id so that items
            // already linked to this receipt appear in the grid.
            CurrentDataRow = pDataRow;
            GroupAutoID = pGroupAutoID;
            if (pDataRow != null)
            {
                aCode.Text = pDataRow["inv_code"].ToString();
                if (!pDataRow.IsNull("inv_paydate"))
                    aDate.Value = Convert.ToDateTime(pDataRow["inv_paydate"]);
                aMethod.SetValue(Convert.ToInt64(main.GetValue(pDataRow, "inv_method_auto_id", -1)));
                aRef.Text = pDataRow["inv_ref"].ToString();
                aRemark.Text = pDataRow["inv_remark"].ToString();
                // A null inv_paid is read as paid, which is the same rule the listing's paid_text
                // column uses.
                aPaid.Checked = Convert.ToInt32(main.GetValue(pDataRow, "inv_paid", 1)) == 1;
                LoadFlat(Convert.ToInt64(main.GetValue(pDataRow, "inv_flat_auto_id", -1)));
                // The stored amount is set after LoadFlat, and RefreshTotal is not called here, so
                // the saved received amount is shown rather than the current total.
                aPayAmount.SetValue(pDataRow["inv_payamount"].ToString(), Common.PriceFormat);
            }
            else
            {
                // ClearData loads an empty contract first. A preset contract then replaces it, and
                // the received amount starts at its total.
                ClearData();
                if (pFlatAutoID > 0)
                {
                    LoadFlat(pFlatAutoID);
                    RefreshTotal();
                }
            }
        }

        /// <summary>
        /// 清除資料
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            _PeekCode = Common.GetInvoiceCode(GroupAutoID, true, false, _Today, _Today);
            aCode.Text = _PeekCode;
            aDate.Value = _Today;
            aMethod.SetValue(-1);
            aRef.Text = "";
            aRemark.Text = "";
            aPaid.Checked = true;
            aPayAmount.SetValue("0", Common.PriceFormat);
            LoadFlat(-1);
        }

        /// <summary>
        /// 載入租約及其未付的應收費用 (連同已屬於本收據的項目)
        /// </summary>
        public void LoadFlat(long pFlatAutoID)
        {
            FlatAutoID = pFlatAutoID;
            // Everything is reset first, so a -1 or unknown contract id leaves the labels blank
            // and CustomerAutoID at -1, which SaveData writes as inv_cus_auto_id.
            CustomerAutoID = -1;
            aFlatCode.Text = "";
            aCustomer.Text = "";

            var lTable = Common.DBController.Fill(@"select Flat._auto_id, Flat.flat_code, Flat.flat_contract, Flat.flat_cus_auto_id
                                                    , Customer.cus_name, FloorPlan.flr_caption
                                                    from Flat
                                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                    left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                    where Flat._auto_id = @0",
                                                    Common.DBController.GetParameter("@0", DbType.Int64, pFlatAutoID));
            if (lTable != null && lTable.Rows.Count > 0)
            {
                DataRow lRow = lTable.Rows[0];
                CustomerAutoID = Convert.ToInt64(main.GetValue(lRow, "flat_cus_auto_id", -1));
                // A null flr_caption formats as empty text, and Trim drops the leading space it
                // leaves, so " A12 C001" becomes "A12 C001".
                aFlatCode.Text = string.Format("{0} {1} {2}", lRow["flr_caption"], lRow["flat_code"], lRow["flat_contract"]).Trim();
                aCustomer.Text = lRow["cus_name"].ToString();
            }

            // A new receipt passes -1. A stored receipt passes its id, which also brings in the
            // items already linked to it.
            long lInvoiceAutoID = -1;
            if (CurrentDataRow != null) lInvoiceAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            aGrid.LoadData(GroupAutoID, FlatAutoID, lInvoiceAutoID);
        }

        /// <summary>
        /// 更新應收總數；沒有修改金額權限時，實收金額跟隨總數
        /// </summary>
        public void RefreshTotal()
        {
            // Before any contract is loaded the grid has no table, so the total and the amount are
            // left as they are.
            if (aGrid.GetDataSource() == null) return;
            decimal lTotal = aGrid.GetTotalAmount();
            aTotal.Text = lTotal.ToString(Common.PriceFormat);
            // A new receipt, or a user without the amend key, always gets the ticked total as the
            // received amount. A stored receipt edited by a key holder keeps the amount entered.
            // Ticking items of 300 and 200 sets both to 500.
            if (aPayAmount.ReadOnly || CurrentDataRow == null)
                aPayAmount.SetValue(lTotal.ToString(), Common.PriceFormat);
        }

        /// <summary>
        /// 選擇租約
        /// </summary>
        private void aSelectFlat_Click(object sender, EventArgs e)
        {
            DataRow lFlat = FloorPlanContractEdit.OnShowSearchListing("", "", EventType);
            // A null result means nothing was picked, and the current contract and total stay as
            // they are.
            if (lFlat != null)
            {
                LoadFlat(Convert.ToInt64(lFlat["_auto_id"]));
                RefreshTotal();
            }
        }

        #region -- IsValid --
        /// <summary>
        /// 驗證資料
        /// </summary>
        public bool IsValid()
        {
            bool IsValid = true;
            decimal lTotal = aGrid.GetDataSource() == null ? 0 : aGrid.GetTotalAmount();
            decimal lPay = aPayAmount.GetValue();
            // The receipt's own id is passed so that its current code is not counted as a
            // duplicate; a new receipt passes -1.
            long lAutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);

            // Checks run in order and stop at the first failure. The last two are confirmations:
            // any answer but OK returns false. They are reached only when every other check has
            // passed and the amounts differ.
            if (FlatAutoID <= 0)
            {
                Common.ShowMessage("請選擇迷你倉！", MessageType.Error);
                IsValid = false;
            }
            else if (GetCheckedCount() == 0)
            {
                Common.ShowMessage("請選擇繳款項目！", MessageType.Error);
                IsValid = false;
            }
            else if (string.IsNullOrEmpty(aCode.Text.Trim()))
            {
                Common.ShowMessage("請輸入收據編號！", MessageType.Error);
                IsValid = false;
            }
            else if (Common.CheckDuplicateCode("Invoice", "inv_code", aCode.Text.Trim(), lAutoID))
            {
                Common.ShowMessage("收據編號已經存在！", MessageType.Error);
                IsValid = false;
            }
            else if (lPay < lTotal)
            {
                // A received amount of 400 against 500 still links every ticked item to the
                // receipt; the listing then shows a prepay of 0.
                IsValid = Common.ShowMessage(string.Format("實收金額 {0} 少於應收總數 {1}，所選項目仍會全數列為已繳，是否繼續？", lPay.ToString(Common.PriceFormat), lTotal.ToString(Common.PriceFormat)), MessageType.Question) == DialogResult.OK;
            }
            else if (lPay > lTotal)
            {
                // A received amount of 600 against 500 stores 600 as inv_payamount, and the
                // listing shows the extra 100 as prepay.
                IsValid = Common.ShowMessage(string.Format("實收金額 {0} 多於應收總數 {1}，多出的金額會列為預繳，是否繼續？", lPay.ToString(Common.PriceFormat), lTotal.ToString(Common.PriceFormat)), MessageType.Question) == DialogResult.OK;
            }
            return IsValid;
        }
        #endregion

        /// <summary>
        /// 已選擇的項目數目
        /// </summary>
        public int GetCheckedCount()
        {
            int lCount = 0;
            DataTable lTable = aGrid.GetDataSource();
            if (lTable != null)
            {
                foreach (DataRow lRow in lTable.Rows)
                {
                    // Fields of a deleted DataRow cannot be read
                    // (DeletedRowInaccessibleException), so such rows are skipped before
                    // is_checked is read.
                    if (lRow.RowState == DataRowState.Deleted) continue;
                    // false is passed as the default, so a row without a tick value counts as
                    // unticked.
                    if (Convert.ToBoolean(main.GetValue(lRow, "is_checked", false))) lCount += 1;
                }
            }
            return lCount;
        }

        #region -- SaveData --
        /// <summary>
        /// 儲存收據，並把已選的應收費用 (FlatExpense) 及租約費用 (FloorPlanExpense，表內 _auto_id 為負數)
        /// 連到本收據；未選而原屬本收據的項目還原為未付 (-1)。
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            bool Success = false;
            long lAutoID = -1;
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            string lCode = aCode.Text.Trim();
            DateTime lNow = Common.DBController.GetSystemDateTime();
            // The peeked number is taken for good only when the code shown was not changed.
            if (lAutoID == -1 && lCode == _PeekCode)
                lCode = Common.GetInvoiceCode(GroupAutoID, false, false, lNow, aDate.Value.Date);

            string lSql;
            if (lAutoID == -1)
            {
                lSql = @"INSERT INTO [Invoice]
                               ([inv_code]
                               ,[inv_date]
                               ,[inv_paydate]
                               ,[inv_payamount]
                               ,[inv_flat_auto_id]
                               ,[inv_cus_auto_id]
                               ,[inv_method_auto_id]
                               ,[inv_usr_auto_id]
                               ,[inv_ref]
                               ,[inv_remark]
                               ,[inv_timestamp]
                               ,[inv_paid])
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
                lSql = @"UPDATE [Invoice]
                            SET [inv_code] = @1
                                ,[inv_paydate] = @3
                                ,[inv_payamount] = @4
                                ,[inv_flat_auto_id] = @5
                                ,[inv_cus_auto_id] = @6
                                ,[inv_method_auto_id] = @7
                                ,[inv_ref] = @9
                                ,[inv_remark] = @10
                                ,[inv_paid] = @12
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the insert, the one case where ResultAutoID is
            // read below.
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            // Both statements get the full parameter set. The update does not use @2, @8 or @11,
            // so inv_date, inv_usr_auto_id and inv_timestamp keep the values written when the
            // receipt was first inserted.
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", DbType.String, lCode);
            lCommand.AddParameter("@2", DbType.DateTime, lNow.Date);
            lCommand.AddParameter("@3", DbType.DateTime, aDate.Value.Date);
            // The amount is rounded to PriceDecimal places using the default .NET midpoint-to-even
            // rule. With 2 places, 123.456 becomes 123.46 and 0.125 becomes 0.12.
            lCommand.AddParameter("@4", DbType.Decimal, Math.Round(aPayAmount.GetValue(), Common.PriceDecimal));
            lCommand.AddParameter("@5", DbType.Int64, FlatAutoID);
            lCommand.AddParameter("@6", DbType.Int64, CustomerAutoID);
            lCommand.AddParameter("@7", DbType.Int64, aMethod.GetValue(-1));
            // With no logged-in user, the receipt is stored with user -1.
            lCommand.AddParameter("@8", DbType.Int64, Common.LoginUser != null ? Common.LoginUser.ID : -1);
            lCommand.AddParameter("@9", DbType.String, aRef.Text);
            lCommand.AddParameter("@10", DbType.String, aRemark.Text);
            lCommand.AddParameter("@11", DbType.DateTime, lNow);
            lCommand.AddParameter("@12", DbType.Int32, aPaid.Checked ? 1 : 0);

            if (Common.DBController.Execute(lCommand))
            {
                if (lAutoID == -1) lAutoID = lCommand.ResultAutoID;

                // A non-positive id means there is no receipt row to link to, so no links are
                // written and Success stays false.
                if (lAutoID > 0)
                {
                    // Links go in as a second Execute, after the receipt row exists, because a new
                    // receipt's id is known only from ResultAutoID.
                    Success = Common.DBController.Execute(GetLinkCommandList(aGrid.GetDataSource(), lAutoID));
                    if (Success) pNewAutoID = lAutoID;
                }
            }
            else
            {
                Common.ShowMessage(lCommand.ErrorMessage, MessageType.Error);
            }
            return Success;
        }
        #endregion

        /// <summary>
        /// 收據與項目的連結：已選的項目設為 pInvoiceAutoID，未選而屬於本收據的項目設回 -1。
        /// _auto_id 為正數是 FlatExpense，負數是 FloorPlanExpense (見 ExpenseGridControl)。
        /// </summary>
        public static List<CommandInfo> GetLinkCommandList(DataTable pTable, long pInvoiceAutoID)
        {
            var lList = new List<CommandInfo>();
            // A null table yields no commands.
            if (pTable == null) return lList;
            foreach (DataRow lRow in pTable.Rows)
            {
                // Deleted rows are skipped for the same reason as in GetCheckedCount.
                if (lRow.RowState == DataRowState.Deleted) continue;
                // Rows without an _auto_id have no stored item to link, so they are skipped.
                if (lRow.IsNull("_auto_id")) continue;
                long lItemAutoID = Convert.ToInt64(lRow["_auto_id"]);
                bool lChecked = Convert.ToBoolean(main.GetValue(lRow, "is_checked", false));
                long lCurrent = Convert.ToInt64(main.GetValue(lRow, "exp_inv_auto_id", -1));

                // Ticked items are linked to this receipt. An unticked item is set back to -1 only
                // when it now points at this receipt, and every other unticked item gets no
                // command. For receipt 42: a ticked item on -1 becomes 42, an unticked item on 42
                // becomes -1, and an unticked item on 17 is left alone.
                long lNewInvoice;
                if (lChecked) lNewInvoice = pInvoiceAutoID;
                else if (lCurrent == pInvoiceAutoID) lNewInvoice = -1;
                else continue;

                CommandInfo lCommand;
                // A positive _auto_id is a FlatExpense key and a negative one is a
                // FloorPlanExpense key. Math.Abs below turns -15 into key 15 of FloorPlanExpense.
                if (lItemAutoID > 0)
                    lCommand = new CommandInfo("update [FlatExpense] set exp_inv_auto_id = @1 where _auto_id = @0");
                else
                    lCommand = new CommandInfo("update [FloorPlanExpense] set flx_inv_auto_id = @1 where _auto_id = @0");
                lCommand.AddParameter("@0", DbType.Int64, Math.Abs(lItemAutoID));
                lCommand.AddParameter("@1", DbType.Int64, lNewInvoice);
                lList.Add(lCommand);
            }
            return lList;
        }

        /// <summary>
        /// 刪除收據：項目還原為未付 (-1)，再刪除 Invoice 記錄，同一交易完成。
        /// </summary>
        public static bool DeleteInvoice(long pInvoiceAutoID)
        {
            var lList = new List<CommandInfo>();
            // Items are unlinked before the receipt row is deleted, so no step leaves items
            // pointing at a removed receipt id.
            var lCommand = new CommandInfo("update [FlatExpense] set exp_inv_auto_id = -1 where exp_inv_auto_id = @0");
            lCommand.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            lList.Add(lCommand);
            lCommand = new CommandInfo("update [FloorPlanExpense] set flx_inv_auto_id = -1 where flx_inv_auto_id = @0");
            lCommand.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            lList.Add(lCommand);
            lCommand = new CommandInfo("delete from [Invoice] where _auto_id = @0");
            lCommand.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            lList.Add(lCommand);
            return Common.DBController.Execute(lList);
        }

        #region -- AddExpense / UpdateExpense --
        /// <summary>
        /// 新增應收費用 (FlatExpense)，pInvoiceAutoID -1 為未付。返回是否成功。
        /// </summary>
        public static bool AddExpense(DataRow pDataRow, long pInvoiceAutoID, ExpenseType pExpenseType)
        {
            string lSql = @"INSERT INTO [FlatExpense]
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
            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, true);
            lCommand.AddParameter("@1", DbType.Int64, main.GetValue(pDataRow, "exp_flat_auto_id", -1));
            lCommand.AddParameter("@2", DbType.Int64, main.GetValue(pDataRow, "exp_acc_auto_id", -1));
            // The receipt link comes from the argument, not from the row; -1 stores the item as
            // unpaid.
            lCommand.AddParameter("@3", DbType.Int64, pInvoiceAutoID);
            lCommand.AddParameter("@4", DbType.Int64, main.GetValue(pDataRow, "exp_grp_auto_id", -1));
            lCommand.AddParameter("@5", DbType.String, pDataRow["exp_remark"].ToString());
            lCommand.AddParameter("@6", DbType.DateTime, pDataRow["exp_date"]);
            // Missing amounts fall back to 0 and exp_enabled falls back to 1, the defaults passed
            // to main.GetValue.
            lCommand.AddParameter("@7", DbType.Decimal, main.GetValue(pDataRow, "exp_amount", 0));
            lCommand.AddParameter("@8", DbType.Decimal, main.GetValue(pDataRow, "exp_deduct", 0));
            // exp_type also comes from the argument, so any exp_type value in the row is not used.
            lCommand.AddParameter("@9", DbType.Int32, (int)pExpenseType);
            lCommand.AddParameter("@10", DbType.Int32, main.GetValue(pDataRow, "exp_enabled", 1));
            lCommand.AddParameter("@11", DbType.Int64, main.GetValue(pDataRow, "exp_flr_auto_id", -1));
            lCommand.AddParameter("@12", DbType.Decimal, main.GetValue(pDataRow, "exp_cost", 0));
            lCommand.AddParameter("@13", DbType.String, pDataRow["exp_description"].ToString());
            lCommand.AddParameter("@14", DbType.Int64, main.GetValue(pDataRow, "exp_pro_auto_id", -1));
            bool lReturn = Common.DBController.Execute(lCommand);
            if (!lReturn) Common.ShowMessage(lCommand.ErrorMessage, MessageType.Error);
            return lReturn;
        }

        /// <summary>
        /// 更新應收費用 (FlatExpense) 中 ExpenseEdit 可修改的欄位。返回是否成功。
        /// </summary>
        public static bool UpdateExpense(DataRow pDataRow, long pAutoID)
        {
            // Flat, receipt, group, type, floor and exp_pro_auto_id are not in the SET list, so an
            // update never moves an item to another contract or changes its receipt link.
            string lSql = @"UPDATE [FlatExpense]
                                SET [exp_acc_auto_id] = @1
                                    ,[exp_remark] = @2
                                    ,[exp_date] = @3
                                    ,[exp_amount] = @4
                                    ,[exp_deduct] = @5
                                    ,[exp_cost] = @6
                                    ,[exp_description] = @7
                                    ,[exp_enabled] = @8
                                WHERE _auto_id = @0";
            var lCommand = new CommandInfo(lSql);
            lCommand.AddParameter("@0", DbType.Int64, pAutoID);
            lCommand.AddParameter("@1", DbType.Int64, main.GetValue(pDataRow, "exp_acc_auto_id", -1));
            lCommand.AddParameter("@2", DbType.String, pDataRow["exp_remark"].ToString());
            lCommand.AddParameter("@3", DbType.DateTime, pDataRow["exp_date"]);
            lCommand.AddParameter("@4", DbType.Decimal, main.GetValue(pDataRow, "exp_amount", 0));
            lCommand.AddParameter("@5", DbType.Decimal, main.GetValue(pDataRow, "exp_deduct", 0));
            lCommand.AddParameter("@6", DbType.Decimal, main.GetValue(pDataRow, "exp_cost", 0));
            lCommand.AddParameter("@7", DbType.String, pDataRow["exp_description"].ToString());
            lCommand.AddParameter("@8", DbType.Int32, main.GetValue(pDataRow, "exp_enabled", 1));
            bool lReturn = Common.DBController.Execute(lCommand);
            if (!lReturn) Common.ShowMessage(lCommand.ErrorMessage, MessageType.Error);
            return lReturn;
        }
        #endregion

        #endregion

        #region [ OnAction ]

        /// <summary>
        /// 繳款記錄 (群組選單)
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            InvoiceArgs args = e.Args as InvoiceArgs;
            // args is the caller's object, so the flag stays set on it for any later call that
            // passes the same InvoiceArgs.
            if (args != null) args.ShowFlatFilter = true;
            OnShowListingType(sender, e, pType, -1, "");
        }

        /// <summary>
        /// 繳款記錄；pFloorPlanAutoID 及 pKey (迷你倉編號) 指定時只列出該迷你倉的記錄。
        /// </summary>
        public static void OnShowListingType(object sender, ButtonClickArgs e, EventType pType, long pFloorPlanAutoID, string pKey = "")
        {
            InvoiceArgs args = e.Args as InvoiceArgs;
            // Without InvoiceArgs the listing uses group 2, all contracts, editing allowed and
            // ExpenseType.Normal.
            if (args == null) args = new InvoiceArgs("", 2, -1, true, ExpenseType.Normal);
            string group_name = pType.ToString().ToLower();
            // Rights are checked against this key plus a suffix. EventType.Flat with group 2 gives
            // "flat-group-2-pay", and adding then needs "flat-group-2-pay-add".
            string parent_key = string.Format("{0}-group-{1}-pay", group_name, args.GroupID);

            InvoiceSearchPanel s = null;
            if (args.ShowFlatFilter)
            {
                s = new InvoiceSearchPanel();
                s.LoadOwner(pType);
                s.AddAllDate();
                if (pType == EventType.Car)
                    s.ShowCarGroup();
            }

            grid list = new grid();
            if (s != null)
            {
                s.OnSearch += (object sender2, EventArgs e2) =>
                {
                    list.ReloadData();
                };
            }

            list.ReloadDataRequest += (object sender2, EventArgs e2) =>
            {
                var lWhere = new List<string>();
                var lParameters = new List<IDbDataParameter>();
                // Each condition gets the next parameter name, @p0, @p1 and so on, in place of
                // {0}. User values travel only as parameters; only the fixed condition text is
                // joined into the SQL.
                Action<string, DbType, object> lAdd = (pCondition, pDbType, pValue) =>
                {
                    string lName = "@p" + lParameters.Count.ToString();
                    lWhere.Add(string.Format(pCondition, lName));
                    lParameters.Add(Common.DBController.GetParameter(lName, pDbType, pValue));
                };

                // The type condition is always added, so the where clause is never empty.
                lAdd(" Flat.flat_type = {0} ", DbType.Int32, (int)pType);
                // -1 lists receipts of every contract.
                if (args.FlatAutoID > -1)
                    lAdd(" Invoice.inv_flat_auto_id = {0} ", DbType.Int64, args.FlatAutoID);
                if (pFloorPlanAutoID > -1)
                    lAdd(" Flat.flat_flr_auto_id = {0} ", DbType.Int64, pFloorPlanAutoID);
                if (!string.IsNullOrEmpty(pKey))
                    lAdd(" Flat.flat_code = {0} ", DbType.String, pKey);

                if (s != null)
                {
                    if (pType == EventType.Flat)
                    {
                        if (s.AreaAutoID != -1)
                            lAdd(" FloorPlan.flr_blg_auto_id = {0} ", DbType.Int64, s.AreaAutoID);
                        if (!string.IsNullOrEmpty(s.Floor))
                            lAdd(" FloorPlan.flr_floor = {0} ", DbType.String, s.Floor);
                        if (!string.IsNullOrEmpty(s.Block))
                            lAdd(" Flat.flat_block = {0} ", DbType.String, s.Block);
                        if (!string.IsNullOrEmpty(s.Number))
                            lAdd(" FloorPlan.flr_block = {0} ", DbType.String, s.Number);
                        // Code and contract match anywhere in the text, so "A1" finds "A1", "XA1"
                        // and "A12".
                        if (!string.IsNullOrEmpty(s.Code))
                            lAdd(" Flat.flat_code like {0} ", DbType.String, "%" + s.Code + "%");
                        if (!string.IsNullOrEmpty(s.Contract))
                            lAdd(" Flat.flat_contract like {0} ", DbType.String, "%" + s.Contract + "%");
                    }
                    else if (pType == EventType.Car)
                    {
                        if (!string.IsNullOrEmpty(s.Code3))
                            lAdd(" Flat.flat_code like {0} ", DbType.String, "%" + s.Code3 + "%");
                        if (s.OwnerAutoID3 != -1)
                            lAdd(" FloorPlan.flr_own_auto_id = {0} ", DbType.Int64, s.OwnerAutoID3);
                    }
                    if (!string.IsNullOrEmpty(s.InvoiceCode))
                        lAdd(" Invoice.inv_code like {0} ", DbType.String, "%" + s.InvoiceCode + "%");

                    // Year -1 means all dates; otherwise a year, a month or the ticked range, with an
                    // exclusive end as in the receivables list.
                    if (s.Year != -1 || s.IsUseDateRange)
                    {
                        DateTime StartDate;
                        DateTime EndDate;
                        // With Year -1 this branch runs only when a range is ticked, and the
                        // current year set here is replaced by the range below.
                        if (s.Year == -1)
                        {
                            StartDate = new DateTime(DateTime.Today.Year, 1, 1);
                            EndDate = StartDate.AddYears(1);
                        }
                        else if (s.Month == -1)
                        {
                            StartDate = new DateTime(s.Year, 1, 1);
                            EndDate = StartDate.AddYears(1);
                        }
                        else
                        {
                            // AddMonths(1) rolls past December, so month 12 ends at January 1 of
                            // the next year.
                            StartDate = new DateTime(s.Year, s.Month, 1);
                            EndDate = StartDate.AddMonths(1);
                        }
                        if (s.IsUseDateRange)
                        {
                            StartDate = s.DateRange.StartDate.Date;
                            // The end is pushed one day on and compared with <, so receipts on the
                            // last chosen day are included whatever their time.
                            EndDate = s.DateRange.EndDate.Date.AddDays(1);
                        }
                        lAdd(" Invoice.inv_paydate >= {0} ", DbType.DateTime, StartDate);
                        lAdd(" Invoice.inv_paydate < {0} ", DbType.DateTime, EndDate);
                    }
                }

                // The inner join drops receipts whose contract row is missing. Item sums are 0
                // when nothing is linked. A FlatExpense item counts as exp_amount minus
                // exp_deduct, so 500 less 50 gives 450.
                string lSql = @"select Invoice.*
                                    , Flat.flat_code, Flat.flat_contract, Flat.flat_flr_auto_id
                                    , Customer.cus_name
                                    , Listings.lst_name as method_name
                                    , [User].usr_name
                                    , Building.blg_name
                                    , FloorPlan.flr_caption, FloorPlan.flr_floor, FloorPlan.flr_block
                                    , isnull((select sum(exp_amount - exp_deduct) from FlatExpense where FlatExpense.exp_inv_auto_id = Invoice._auto_id), 0) as expense
                                    , isnull((select sum(flx_price) from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id = Invoice._auto_id), 0) as expense_floorplan
                                    from Invoice
                                    inner join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                    left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                    left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                    left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                    left join Listings on Listings._auto_id = Invoice.inv_method_auto_id
                                    left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                    where " + string.Join(" and ", lWhere.ToArray()) + @"
                                    order by inv_paydate desc, inv_code desc";
                DataTable dt = Common.DBController.Fill(lSql, lParameters.ToArray());

                // The computed columns are added after Fill and are built from the summed columns
                // of the query. prepay is only the excess: paid 600 with a total of 500 gives 100,
                // and paid 400 gives 0.
                dt.Columns.Add("total", typeof(decimal));
                dt.Columns["total"].Expression = "expense + expense_floorplan";
                dt.Columns.Add("prepay", typeof(decimal));
                dt.Columns["prepay"].Expression = "iif(inv_payamount > total, inv_payamount - total, 0)";
                dt.Columns.Add("paid_text", typeof(string));
                dt.Columns["paid_text"].Expression = "iif(isnull(inv_paid, 1) = 1, '已付', '未付')";
                list.SetDataTable(new DataView(dt));
            };
            list.ReloadData();

            list.StartAddColumn();
            list.AddColumn("收據編號", "inv_code", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.AddColumn("日期", "inv_paydate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            list.AddColumn("實收金額", "inv_payamount", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            list.AddColumn("項目總數", "total", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            list.AddColumn("預繳", "prepay", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            list.AddColumn("付款方式", "method_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.AddColumn("支票編號", "inv_ref", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.AddColumn("狀態", "paid_text", 60, null, DataGridViewContentAlignment.MiddleCenter, "");
            if (pType == EventType.Flat)
            {
                list.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("大廈名稱", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("編號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                list.AddColumn("名稱", "cus_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else if (pType == EventType.Car)
            {
                list.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            list.AddColumn("職員", "usr_name", 80, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.AddColumn("備註", "inv_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            list.EndAddColumn();

            list.DataRowClicked += (object sender2, EventArgs e2) =>
            {
                // A row click follows the same rule as the 更改 button: AllowEdit must be set and
                // the user must hold the edit key.
                if (!args.AllowEdit || !Common.CheckUserKey(parent_key + "-edit")) return;
                DataRow lRow = list.GetDataRow();
                if (lRow != null)
                {
                    // The contract comes from the receipt row, and the list reloads only after a
                    // save.
                    if (ShowEditForm(lRow, args.GroupID, Convert.ToInt64(lRow["inv_flat_auto_id"]), pType))
                        list.ReloadData();
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // The button caption is used only when no title was given and the sender is a
                // button; otherwise Title is used, even when it is empty.
                if (string.IsNullOrEmpty(args.Title) && sender is button)
                    _ListForm.Text = ((button)sender).Caption;
                else
                    _ListForm.Text = args.Title;

                _ListForm.AddButton("加入", "add", Keys.F2, true, (object sender2, ButtonClickArgs e2) =>
                {
                    // A new receipt starts on args.FlatAutoID; -1 lets the user pick the contract.
                    if (ShowEditForm(null, args.GroupID, args.FlatAutoID, pType))
                        list.ReloadData();
                }, null, args.AllowEdit && Common.CheckUserKey(parent_key + "-add"));

                _ListForm.AddButton("更改", "edit", Keys.F3, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow lRow = list.GetDataRow();
                    if (lRow != null)
                    {
                        if (ShowEditForm(lRow, args.GroupID, Convert.ToInt64(lRow["inv_flat_auto_id"]), pType))
                            list.ReloadData();
                    }
                }, null, args.AllowEdit && Common.CheckUserKey(parent_key + "-edit"));

                _ListForm.AddButton("刪除", "delete", Keys.F4, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow lRow = list.GetDataRow();
                    if (lRow != null)
                    {
                        if (Common.ShowMessage(string.Format("是否確定刪除收據 {0}？所屬項目會還原為未付。", lRow["inv_code"]), MessageType.Question) == DialogResult.OK)
                        {
                            if (DeleteInvoice(Convert.ToInt64(lRow["_auto_id"])))
                                list.ReloadData();
                        }
                    }
                }, null, args.AllowEdit && Common.CheckUserKey(parent_key + "-delete"));

                // Printing needs only the print key, and AllowEdit does not hide it.
                _ListForm.AddButton("列印", "print", Keys.F11, true, (object sender2, ButtonClickArgs e2) =>
                {
                    DataRow lRow = list.GetDataRow();
                    if (lRow != null)
                        rental.Report.FlatPaymentReport.ShowReport(Convert.ToInt64(lRow["_auto_id"]), true);
                }, null, Common.CheckUserKey(parent_key + "-print"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, ButtonClickArgs e2) =>
                { _ListForm.Close(); });

                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                _ListForm.AddContent(list, false);
                // The search panel exists only when ShowFlatFilter was set.
                if (s != null) _ListForm.AddSearch(s);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// 繳款窗口。pDataRow 為 null 時新增收據；pFlatAutoID 大於 0 時預先選擇該租約。
        /// 返回是否已儲存。
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, long pGroupAutoID, long pFlatAutoID, EventType pType)
        {
            bool Success = false;
            InvoiceEdit _Edit = new InvoiceEdit();
            _Edit.EventType = pType;
            _Edit.label1.Text = Common.GetEventCaption(pType) + ":";
            _Edit.GroupAutoID = pGroupAutoID;
            _Edit.LoadData(pDataRow, pGroupAutoID, pFlatAutoID);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = string.Format("{0}繳款", Common.GetEventCaption(pType));

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("儲存及列印收據", "print", Keys.F5, false, (object sender, ButtonClickArgs e) =>
                {
                    // The receipt is printed only when SaveEditForm returns a positive id, which
                    // happens only after a successful save.
                    long lNewAutoID = SaveEditForm(e);
                    if (lNewAutoID > 0)
                        rental.Report.FlatPaymentReport.ShowReport(lNewAutoID, true);
                }, null, Common.CheckUserKey("receive-print"));
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender, ButtonClickArgs e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                // The payment-method list fills only once it is on the shown form, so a stored
                // receipt is loaded again then to select its method.
                if (pDataRow != null)
                {
                    _ListForm.Shown += (object sender, EventArgs e) => { _Edit.LoadData(pDataRow, pGroupAutoID, pFlatAutoID); };
                }

                // Only SaveEditForm sets DialogResult to OK, so closing with 關閉 or the window
                // frame returns false.
                if (_ListForm.ShowDialog() == DialogResult.OK) { Success = true; }
            }
            return Success;
        }

        /// <summary>
        /// 儲存
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            SaveEditForm(e);
        }

        /// <summary>
        /// 驗證及儲存，成功時關閉窗口並返回收據 ID，否則返回 -1。
        /// </summary>
        static long SaveEditForm(ButtonClickArgs e)
        {
            long lNewAutoID = -1;
            InvoiceEdit c = e.ContentControl as InvoiceEdit;
            if (c != null)
            {
                if (c.IsValid())
                {
                    if (c.SaveData(ref lNewAutoID))
                    {
                        Common.ShowMessage("繳款記錄已儲存。", MessageType.Information);
                        // Setting DialogResult on the modal form closes it, so a failed save keeps
                        // the window open.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                    else
                        lNewAutoID = -1;
                }
            }
            return lNewAutoID;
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
            this.aTopPanel = new Panel();
            this.label1 = new Label();
            this.aFlatCode = new TextBox();
            this.aSelectFlat = new Button();
            this.label2 = new Label();
            this.aCustomer = new Label();
            this.label3 = new Label();
            this.aCode = new TextBox();
            this.label4 = new Label();
            this.aDate = new DateTimePicker();
            this.label5 = new Label();
            this.aMethod = new ListingCommand();
            this.label6 = new Label();
            this.aRef = new TextBox();
            this.label7 = new Label();
            this.aRemark = new TextBox();
            this.label8 = new Label();
            this.aTotal = new Label();
            this.label9 = new Label();
            this.aPayAmount = new numberinput();
            this.aPaid = new CheckBox();
            this.aCheckAll = new Button();
            this.aUncheckAll = new Button();
            this.aGrid = new ExpenseGridControl();
            this.aTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 14);
            this.label1.Text = "迷你倉:";
            // 
            // aFlatCode
            // 
            this.aFlatCode.Location = new Point(100, 10);
            this.aFlatCode.ReadOnly = true;
            this.aFlatCode.Size = new Size(330, 28);
            this.aFlatCode.TabStop = false;
            // 
            // aSelectFlat
            // 
            this.aSelectFlat.Location = new Point(436, 9);
            this.aSelectFlat.Size = new Size(80, 30);
            this.aSelectFlat.AutoSize = true;
            this.aSelectFlat.Text = "選擇";
            this.aSelectFlat.TabIndex = 0;
            this.aSelectFlat.Click += new EventHandler(this.aSelectFlat_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(530, 14);
            this.label2.Text = "客戶:";
            // 
            // aCustomer
            // 
            this.aCustomer.AutoSize = true;
            this.aCustomer.Location = new Point(590, 14);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 50);
            this.label3.Text = "收據編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new Point(100, 46);
            this.aCode.Size = new Size(180, 28);
            this.aCode.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(300, 50);
            this.label4.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = DateTimePickerFormat.Custom;
            this.aDate.Location = new Point(360, 46);
            this.aDate.Size = new Size(156, 28);
            this.aDate.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 86);
            this.label5.Text = "付款方式:";
            // 
            // aMethod
            // 
            this.aMethod.Location = new Point(100, 82);
            this.aMethod.Size = new Size(300, 30);
            this.aMethod.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(420, 86);
            this.label6.Text = "支票編號:";
            // 
            // aRef
            // 
            this.aRef.Location = new Point(510, 82);
            this.aRef.Size = new Size(180, 28);
            this.aRef.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 122);
            this.label7.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new Point(100, 118);
            this.aRemark.Size = new Size(590, 28);
            this.aRemark.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(10, 158);
            this.label8.Text = "應收總數:";
            // 
            // aTotal
            // 
            this.aTotal.AutoSize = true;
            this.aTotal.Location = new Point(100, 158);
            this.aTotal.Text = "0.00";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(220, 158);
            this.label9.Text = "實收金額:";
            // 
            // aPayAmount
            // 
            this.aPayAmount.Location = new Point(310, 154);
            this.aPayAmount.Size = new Size(130, 28);
            this.aPayAmount.TabIndex = 6;
            this.aPayAmount.Text = "0";
            this.aPayAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // aPaid
            // 
            this.aPaid.AutoSize = true;
            this.aPaid.Location = new Point(460, 156);
            this.aPaid.Text = "客戶已付";
            this.aPaid.TabIndex = 7;
            // 
            // aCheckAll
            // 
            this.aCheckAll.Location = new Point(10, 190);
            this.aCheckAll.Size = new Size(100, 30);
            this.aCheckAll.AutoSize = true;
            this.aCheckAll.Text = "全選";
            this.aCheckAll.Click += (sender, e) => { this.aGrid.CheckAll(true); };
            // 
            // aUncheckAll
            // 
            this.aUncheckAll.Location = new Point(116, 190);
            this.aUncheckAll.Size = new Size(100, 30);
            this.aUncheckAll.AutoSize = true;
            this.aUncheckAll.Text = "全不選";
            this.aUncheckAll.Click += (sender, e) => { this.aGrid.CheckAll(false); };
            // 
            // aTopPanel
            // 
            this.aTopPanel.Controls.Add(this.label1);
            this.aTopPanel.Controls.Add(this.aFlatCode);
            this.aTopPanel.Controls.Add(this.aSelectFlat);
            this.aTopPanel.Controls.Add(this.label2);
            this.aTopPanel.Controls.Add(this.aCustomer);
            this.aTopPanel.Controls.Add(this.label3);
            this.aTopPanel.Controls.Add(this.aCode);
            this.aTopPanel.Controls.Add(this.label4);
            this.aTopPanel.Controls.Add(this.aDate);
            this.aTopPanel.Controls.Add(this.label5);
            this.aTopPanel.Controls.Add(this.aMethod);
            this.aTopPanel.Controls.Add(this.label6);
            this.aTopPanel.Controls.Add(this.aRef);
            this.aTopPanel.Controls.Add(this.label7);
            this.aTopPanel.Controls.Add(this.aRemark);
            this.aTopPanel.Controls.Add(this.label8);
            this.aTopPanel.Controls.Add(this.aTotal);
            this.aTopPanel.Controls.Add(this.label9);
            this.aTopPanel.Controls.Add(this.aPayAmount);
            this.aTopPanel.Controls.Add(this.aPaid);
            this.aTopPanel.Controls.Add(this.aCheckAll);
            this.aTopPanel.Controls.Add(this.aUncheckAll);
            this.aTopPanel.Dock = DockStyle.Top;
            this.aTopPanel.Height = 228;
            // 
            // aGrid
            // 
            this.aGrid.Dock = DockStyle.Fill;
            this.aGrid.TabIndex = 8;
            // 
            // InvoiceEdit
            // 
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aTopPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Margin = new Padding(5);
            this.Name = "InvoiceEdit";
            this.Size = new Size(800, 560);
            this.aTopPanel.ResumeLayout(false);
            this.aTopPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
