using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb;
using MessageType = EvlaViaCore.General.Message.MessageType;

namespace rental.Master
{
    /// <summary>
    /// 生成費用: makes the receivables (FlatExpense, 應收) that fall due between two dates and lists
    /// what it made.
    ///
    /// What is generated. A lease (Flat) has two places where its charges become payable, and the
    /// payment window (ExpenseGridControl.LoadData + LoadFloorPlanData) and the reports
    /// (FlatExpenseReport, FlatCanvas overdue list) add both of them up:
    /// - FloorPlanExpense: the contract's own schedule. FloorPlanContractEdit.SaveData writes it for
    ///   the whole lease when the lease is saved (rent type 1 stepped by flat_paidtype, deposit
    ///   type 2 and card type 3 on the start date, extra items type 4 from FlatExtraInfo with
    ///   fex_isexp = 1), and the payment window pays those rows directly (flx_inv_auto_id).
    /// - FlatExpense: single receivables with an account (exp_acc_auto_id) and group
    ///   (exp_grp_auto_id). Rows added by hand or imported store exp_flr_auto_id = -1; a row that
    ///   carries the unit's floor plan id (exp_flr_auto_id &gt; -1) is shown with '*' as made
    ///   automatically, and only this form writes such rows.
    /// A receivable made here for a charge that is already in FloorPlanExpense would therefore be
    /// payable (and reported) twice. So this form generates only the lease charges that the
    /// contract did not put into FloorPlanExpense: for each lease of the chosen kind
    /// (flat_type = EventType, flats or cars) that runs in the range,
    /// - rent (flat_rental_size1, or the "proprice" extra item when exp_use_proprice is on, as
    ///   the contract does): one receivable per pay period (flat_paidtype: day, month with the
    ///   start day kept, year, as SaveFloorPlanExpense steps) whose start date is in the range
    ///   and not after flat_enddate, on the account that the settings tie to rent of that pay type
    ///   (dialyaccount / monthaccount / yearaccount, as LoadFloorPlanData joins them);
    /// - deposit (flat_manage_size1) once, dated flat_startdate, when that date is in the range,
    ///   on dialyaccountdeposit / monthaccountdeposit / yearaccountdeposit;
    /// each only when the lease has no FloorPlanExpense row of that type (flx_type Rent / Deposit),
    /// i.e. when the contract was saved with 不生產租金費用 / 不生產按金費用 (exp_no_rent /
    /// exp_no_deposit), for leases that have no schedule (cars, older leases), and never for a
    /// zero amount. Card and extra-item charges are left alone: the contract always schedules
    /// them (RegenerateExtraExpense) and the settings tie no account to them. Products (優惠及收費)
    /// are discounts worked out when paying (pro_autorefresh is always 0), and Reminder rows are
    /// events without amounts, so neither is generated here.
    ///
    /// A generated row: exp_flat_auto_id = lease, exp_flr_auto_id = flat_flr_auto_id,
    /// exp_acc_auto_id / exp_grp_auto_id = the account and its group, exp_date = period start,
    /// exp_remark named as ExpenseEdit names a new item ("{月} 月份{acc_name}" or acc_format),
    /// exp_description = the period, exp_inv_auto_id = -1 (unpaid), exp_type = Normal,
    /// exp_pro_auto_id = -1, exp_fex_auto_id = -1. A lease's rows are written in one transaction.
    /// A receivable is not made again when the lease already has a FlatExpense row (paid or not,
    /// generated or added by hand) on the same account and day, so running a range twice makes
    /// nothing new.
    /// </summary>
    public class RulesGenerateForm : Form
    {
        #region [ 控制項 ]

        private Panel aTopPanel;
        private Label label1;
        private DateTimePicker aFromDate;
        private Label label2;
        private DateTimePicker aToDate;
        private memdb.controls.button aStart;
        private memdb.controls.grid aGrid;
        private Panel aBottomPanel;
        private Label aStatus;
        private memdb.controls.button aClose;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region [ 變數 ]

        EventType _EventType = EventType.Flat;
        DataTable _ResultTable = null;
        int _GeneratedCount = 0;
        bool _HasRun = false;
        bool _ButtonDisabled = false;

        /// <summary>
        /// 以縮小視窗顯示 (背景生成)。
        /// </summary>
        public bool MinForm { get; set; }

        /// <summary>
        /// 沒有生成任何費用時自動關閉。
        /// </summary>
        public bool CloseIfNoRecord { get; set; }

        #endregion

        #region [ 介面 ]

        public RulesGenerateForm()
        {
            InitializeComponent();

            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            aFromDate.Value = _Today;
            aToDate.Value = _Today;

            _ResultTable = new DataTable();
            _ResultTable.Columns.Add("exp_auto_id", typeof(long));
            _ResultTable.Columns.Add("flat_code", typeof(string));
            _ResultTable.Columns.Add("flat_contract", typeof(string));
            _ResultTable.Columns.Add("cus_name", typeof(string));
            _ResultTable.Columns.Add("exp_remark", typeof(string));
            _ResultTable.Columns.Add("exp_description", typeof(string));
            _ResultTable.Columns.Add("exp_date", typeof(DateTime));
            _ResultTable.Columns.Add("exp_amount", typeof(decimal));

            aGrid.SetDataTable(new DataView(_ResultTable));
            LoadColumn();
            LoadEventType(EventType.Flat);
        }

        /// <summary>
        /// 迷你倉 (Flat) 或 車輛 (Car) 的租約。
        /// </summary>
        public void LoadEventType(EventType pType)
        {
            _EventType = pType;
            this.Text = "生成費用 - " + Common.GetEventCaption(pType);
            LoadColumn();
        }

        /// <summary>
        /// 由登入自動執行時停用按鈕 (開始及日期)，關閉按鈕保持可用。
        /// </summary>
        public void DisableButton()
        {
            _ButtonDisabled = true;
            aStart.Enabled = false;
            aFromDate.Enabled = false;
            aToDate.Enabled = false;
        }

        private void LoadColumn()
        {
            aGrid.StartAddColumn();
            aGrid.AddColumn(_EventType == EventType.Car ? "車牌" : "編號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            aGrid.AddColumn("租約號碼", "flat_contract", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
            aGrid.AddColumn("客戶", "cus_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            aGrid.AddColumn("款項名稱", "exp_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            aGrid.AddColumn("日期", "exp_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            aGrid.AddColumn("金額", "exp_amount", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            aGrid.AddColumn("備註", "exp_description", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
            aGrid.EndAddColumn();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (MinForm) this.WindowState = FormWindowState.Minimized;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Start usually runs before the window is shown (/auto and the login run), so the
            // close for an empty run waits until the window exists.
            if (CloseIfNoRecord && _HasRun && _GeneratedCount == 0)
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        #endregion

        #region [ 生成 ]

        /// <summary>
        /// 生成 pFrom 至 pTo (包括兩日) 到期的費用。pFlatAutoID -1 為所有租約，否則只生成該租約
        /// (Flat._auto_id)。返回新增的應收數目。
        /// </summary>
        public int Start(DateTime pFrom, DateTime pTo, long pFlatAutoID)
        {
            DateTime _From = pFrom.Date;
            DateTime _To = pTo.Date;
            aFromDate.Value = _From;
            aToDate.Value = _To;

            _ResultTable.Rows.Clear();
            _GeneratedCount = 0;
            _HasRun = true;

            List<string> _ErrorList = new List<string>();
            List<string> _NoAccountList = new List<string>();

            Cursor _Cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            aStart.Enabled = false;
            try
            {
                if (_To >= _From)
                {
                    _GeneratedCount = Generate(_From, _To, pFlatAutoID, _ErrorList, _NoAccountList);
                }
            }
            finally
            {
                this.Cursor = _Cursor;
                if (!_ButtonDisabled) aStart.Enabled = true;
            }

            string _Status;
            if (_GeneratedCount > 0)
                _Status = string.Format("{0:yyyy/MM/dd} 至 {1:yyyy/MM/dd} 已生成 {2} 項費用。", _From, _To, _GeneratedCount);
            else
                _Status = string.Format("{0:yyyy/MM/dd} 至 {1:yyyy/MM/dd} 沒有需要生成的費用。", _From, _To);
            if (_NoAccountList.Count > 0)
                _Status += string.Format(" 未設定會計項目: {0}", string.Join(", ", _NoAccountList.ToArray()));
            aStatus.Text = _Status;

            if (_ErrorList.Count > 0 && !MinForm)
            {
                Common.ShowMessage(string.Format("{0} 個租約未能生成費用！\r\n{1}", _ErrorList.Count, string.Join("\r\n", _ErrorList.ToArray())), MessageType.Error);
            }

            if (CloseIfNoRecord && _GeneratedCount == 0 && this.Visible)
            {
                this.Close();
            }
            return _GeneratedCount;
        }

        private int Generate(DateTime pFrom, DateTime pTo, long pFlatAutoID, List<string> pErrorList, List<string> pNoAccountList)
        {
            int _Count = 0;
            bool _UseProPrice = Common.GetSetting("exp_use_proprice", "0") == "1";
            Dictionary<string, DataRow> _AccountCache = new Dictionary<string, DataRow>();

            string _Sql = @"select Flat._auto_id, Flat.flat_code, Flat.flat_contract, Flat.flat_flr_auto_id
                                , Flat.flat_startdate, Flat.flat_enddate, Flat.flat_paidtype
                                , Flat.flat_rental_size1, Flat.flat_manage_size1
                                , Customer.cus_name
                                from Flat
                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                where Flat.flat_type = @0
                                and isnull(Flat.flat_enabled, 1) = 1
                                and Flat.flat_startdate is not null and Flat.flat_enddate is not null
                                and Flat.flat_startdate < @2 and Flat.flat_enddate >= @1";
            if (pFlatAutoID > -1) _Sql += " and Flat._auto_id = @3";
            _Sql += " order by Flat.flat_code, Flat.flat_startdate";

            CommandInfo _Query = new CommandInfo(_Sql);
            _Query.AddParameter("@0", DbType.Int32, (int)_EventType);
            _Query.AddParameter("@1", DbType.DateTime, pFrom);
            _Query.AddParameter("@2", DbType.DateTime, pTo.AddDays(1));
            if (pFlatAutoID > -1) _Query.AddParameter("@3", DbType.Int64, pFlatAutoID);
            if (!Common.DBController.Execute(_Query) || _Query.ResultDataTable == null)
            {
                pErrorList.Add(_Query.ErrorMessage);
                return 0;
            }

            foreach (DataRow _Flat in _Query.ResultDataTable.Rows)
            {
                long _FlatAutoID = Convert.ToInt64(_Flat["_auto_id"]);
                long _FloorPlanAutoID = Convert.ToInt64(_Flat.GetValue("flat_flr_auto_id", -1));
                DateTime _StartDate = Convert.ToDateTime(_Flat["flat_startdate"]).Date;
                DateTime _EndDate = Convert.ToDateTime(_Flat["flat_enddate"]).Date;
                PaidType _PaidType = (PaidType)Convert.ToInt32(_Flat.GetValue("flat_paidtype", (int)PaidType.Monthly));
                decimal _Rent = Convert.ToDecimal(_Flat.GetValue("flat_rental_size1", 0));
                decimal _Deposit = Convert.ToDecimal(_Flat.GetValue("flat_manage_size1", 0));

                List<int> _Scheduled = GetScheduledTypes(_FlatAutoID);
                List<CommandInfo> _CommandList = new List<CommandInfo>();
                List<DataRow> _NewRows = new List<DataRow>();

                // 租金
                if (_Rent != 0 && !_Scheduled.Contains((int)ContractExpenseType.Rent))
                {
                    DataRow _Account = GetAccount(_AccountCache, GetAccountSettingKey(_PaidType, false));
                    if (_Account == null)
                    {
                        AddNoAccount(pNoAccountList, Common.GetPaidTypeCaption(_PaidType) + "租金");
                    }
                    else
                    {
                        decimal _Price = _Rent;
                        if (_UseProPrice)
                        {
                            decimal _ProPrice = GetProPrice(_FlatAutoID);
                            if (_ProPrice != 0) _Price = _ProPrice;
                        }
                        DateTime _PeriodStart = _StartDate;
                        int _Index = 0;
                        while (_PeriodStart <= _EndDate && _PeriodStart <= pTo)
                        {
                            DateTime _NextStart = GetPeriodStart(_StartDate, _PaidType, _Index + 1);
                            if (_PeriodStart >= pFrom)
                            {
                                string _Period = string.Format("{0:yyyy/MM/dd} - {1:yyyy/MM/dd}", _PeriodStart, _NextStart.AddDays(-1));
                                AddReceivable(_Flat, _FlatAutoID, _FloorPlanAutoID, _Account, _PeriodStart, _Price, _Period, _CommandList, _NewRows);
                            }
                            _Index++;
                            _PeriodStart = _NextStart;
                        }
                    }
                }

                // 按金
                if (_Deposit != 0 && !_Scheduled.Contains((int)ContractExpenseType.Deposit)
                    && _StartDate >= pFrom && _StartDate <= pTo)
                {
                    DataRow _Account = GetAccount(_AccountCache, GetAccountSettingKey(_PaidType, true));
                    if (_Account == null)
                        AddNoAccount(pNoAccountList, Common.GetPaidTypeCaption(_PaidType) + "按金");
                    else
                        AddReceivable(_Flat, _FlatAutoID, _FloorPlanAutoID, _Account, _StartDate, _Deposit, "", _CommandList, _NewRows);
                }

                if (_CommandList.Count > 0)
                {
                    if (Common.DBController.Execute(_CommandList))
                    {
                        for (int i = 0; i < _NewRows.Count; i++)
                        {
                            _NewRows[i]["exp_auto_id"] = _CommandList[i].ResultAutoID;
                            _ResultTable.Rows.Add(_NewRows[i]);
                        }
                        _Count += _NewRows.Count;
                    }
                    else
                    {
                        string _Error = "";
                        foreach (CommandInfo _Command in _CommandList)
                        {
                            if (_Command.IsError) { _Error = _Command.ErrorMessage; break; }
                        }
                        pErrorList.Add(string.Format("{0} {1}: {2}", _Flat["flat_code"], _Flat["flat_contract"], _Error));
                    }
                }
            }
            return _Count;
        }

        /// <summary>
        /// The FloorPlanExpense types (ContractExpenseType) the contract already schedules for the
        /// lease, paid or not. Those charges are payable from that schedule.
        /// </summary>
        private List<int> GetScheduledTypes(long pFlatAutoID)
        {
            List<int> _Result = new List<int>();
            CommandInfo _Query = new CommandInfo("select distinct flx_type from FloorPlanExpense where flx_flat_auto_id = @0");
            _Query.AddParameter("@0", DbType.Int64, pFlatAutoID);
            if (Common.DBController.Execute(_Query) && _Query.ResultDataTable != null)
            {
                foreach (DataRow _Row in _Query.ResultDataTable.Rows)
                {
                    if (!_Row.IsNull("flx_type")) _Result.Add(Convert.ToInt32(_Row["flx_type"]));
                }
            }
            else
            {
                // Unknown: treat every type as scheduled, so nothing can be made twice.
                _Result.Add((int)ContractExpenseType.Rent);
                _Result.Add((int)ContractExpenseType.Deposit);
            }
            return _Result;
        }

        /// <summary>
        /// The setting that ties rent (or deposit) of a pay type to an account, the same keys the
        /// payment window joins FloorPlanExpense rows on.
        /// </summary>
        private static string GetAccountSettingKey(PaidType pType, bool pDeposit)
        {
            string _Key;
            switch (pType)
            {
                case PaidType.Daily: _Key = "dialyaccount"; break;
                case PaidType.Yearly: _Key = "yearaccount"; break;
                default: _Key = "monthaccount"; break;
            }
            return pDeposit ? _Key + "deposit" : _Key;
        }

        private static DataRow GetAccount(Dictionary<string, DataRow> pCache, string pSettingKey)
        {
            if (pCache.ContainsKey(pSettingKey)) return pCache[pSettingKey];
            DataRow _Result = null;
            long _AccountAutoID = -1;
            if (long.TryParse(Common.GetSetting(pSettingKey, "-1"), out _AccountAutoID) && _AccountAutoID > 0)
            {
                CommandInfo _Query = new CommandInfo("select * from Account where _auto_id = @0");
                _Query.AddParameter("@0", DbType.Int64, _AccountAutoID);
                if (Common.DBController.Execute(_Query) && _Query.ResultDataTable != null && _Query.ResultDataTable.Rows.Count > 0)
                {
                    DataRow _Row = _Query.ResultDataTable.Rows[0];
                    // FlatExpense rows without a group do not show in the receivables listing.
                    if (Convert.ToInt64(_Row.GetValue("acc_grp_auto_id", -1)) > 0) _Result = _Row;
                }
            }
            pCache[pSettingKey] = _Result;
            return _Result;
        }

        private static void AddNoAccount(List<string> pList, string pName)
        {
            if (!pList.Contains(pName)) pList.Add(pName);
        }

        /// <summary>
        /// The contract's promotion price (extra item "proprice"), 0 when none.
        /// </summary>
        private static decimal GetProPrice(long pFlatAutoID)
        {
            CommandInfo _Query = new CommandInfo("select fex_price from FlatExtraInfo where fex_flat_auto_id = @0 and fex_key = @1");
            _Query.AddParameter("@0", DbType.Int64, pFlatAutoID);
            _Query.AddParameter("@1", DbType.String, "proprice");
            if (Common.DBController.Execute(_Query) && _Query.ResultDataTable != null && _Query.ResultDataTable.Rows.Count > 0)
            {
                return Convert.ToDecimal(_Query.ResultDataTable.Rows[0].GetValue("fex_price", 0));
            }
            return 0;
        }

        /// <summary>
        /// Start of the pIndex-th pay period of a lease, stepped as SaveFloorPlanExpense steps the
        /// contract's rent: months and years keep the lease's start day (the month's last day when
        /// that month is shorter).
        /// </summary>
        private static DateTime GetPeriodStart(DateTime pStartDate, PaidType pType, int pIndex)
        {
            switch (pType)
            {
                case PaidType.Daily:
                    return pStartDate.AddDays(pIndex);
                case PaidType.Yearly:
                    return Common.TryGetDate(pStartDate.Year + pIndex, pStartDate.Month, pStartDate.Day);
                default:
                    DateTime _Month = new DateTime(pStartDate.Year, pStartDate.Month, 1).AddMonths(pIndex);
                    return Common.TryGetDate(_Month.Year, _Month.Month, pStartDate.Day);
            }
        }

        /// <summary>
        /// True when the lease already has a receivable (paid or not) on this account and day.
        /// </summary>
        private static bool ExistReceivable(long pFlatAutoID, long pAccountAutoID, DateTime pDate)
        {
            CommandInfo _Query = new CommandInfo(@"select count(*) as total from FlatExpense
                                                    where exp_flat_auto_id = @0 and exp_acc_auto_id = @1
                                                    and exp_date >= @2 and exp_date < @3");
            _Query.AddParameter("@0", DbType.Int64, pFlatAutoID);
            _Query.AddParameter("@1", DbType.Int64, pAccountAutoID);
            _Query.AddParameter("@2", DbType.DateTime, pDate.Date);
            _Query.AddParameter("@3", DbType.DateTime, pDate.Date.AddDays(1));
            if (Common.DBController.Execute(_Query) && _Query.ResultDataTable != null && _Query.ResultDataTable.Rows.Count > 0)
            {
                return Convert.ToInt32(_Query.ResultDataTable.Rows[0]["total"]) > 0;
            }
            // Unknown: do not generate.
            return true;
        }

        private void AddReceivable(DataRow pFlat, long pFlatAutoID, long pFloorPlanAutoID, DataRow pAccount, DateTime pDate, decimal pAmount, string pDescription, List<CommandInfo> pCommandList, List<DataRow> pNewRows)
        {
            long _AccountAutoID = Convert.ToInt64(pAccount["_auto_id"]);
            if (ExistReceivable(pFlatAutoID, _AccountAutoID, pDate)) return;

            // Named as ExpenseEdit names a new receivable of this account.
            string _Name = string.Format("{0} 月份{1}", pDate.Month, pAccount["acc_name"]);
            string _Format = pAccount.GetValue("acc_format", "").ToString();
            if (!string.IsNullOrEmpty(_Format)) _Name = Common.FormatDisplay(_Format, pDate);

            string _Sql = @"INSERT INTO [FlatExpense]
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
                                   ,[exp_pro_auto_id]
                                   ,[exp_fex_auto_id])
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
                                   ,@15)";
            CommandInfo _Command = new CommandInfo(_Sql, EvlaViaCore.Database.CommandType.Text, true);
            _Command.AddParameter("@1", DbType.Int64, pFlatAutoID);
            _Command.AddParameter("@2", DbType.Int64, _AccountAutoID);
            _Command.AddParameter("@3", DbType.Int64, -1);
            _Command.AddParameter("@4", DbType.Int64, Convert.ToInt64(pAccount["acc_grp_auto_id"]));
            _Command.AddParameter("@5", DbType.String, _Name);
            _Command.AddParameter("@6", DbType.DateTime, pDate.Date);
            _Command.AddParameter("@7", DbType.Decimal, Math.Round(pAmount, Common.PriceDecimal));
            _Command.AddParameter("@8", DbType.Decimal, 0);
            _Command.AddParameter("@9", DbType.Int32, (int)ExpenseType.Normal);
            _Command.AddParameter("@10", DbType.Int32, 1);
            // The unit's floor plan id marks the row as generated ('*' in the listings).
            _Command.AddParameter("@11", DbType.Int64, pFloorPlanAutoID);
            _Command.AddParameter("@12", DbType.Decimal, 0);
            _Command.AddParameter("@13", DbType.String, pDescription);
            _Command.AddParameter("@14", DbType.Int64, -1);
            _Command.AddParameter("@15", DbType.Int64, -1);
            pCommandList.Add(_Command);

            DataRow _Row = _ResultTable.NewRow();
            _Row["flat_code"] = pFlat["flat_code"];
            _Row["flat_contract"] = pFlat["flat_contract"];
            _Row["cus_name"] = pFlat["cus_name"];
            _Row["exp_remark"] = _Name;
            _Row["exp_description"] = pDescription;
            _Row["exp_date"] = pDate.Date;
            _Row["exp_amount"] = Math.Round(pAmount, Common.PriceDecimal);
            pNewRows.Add(_Row);
        }

        #endregion

        #region [ 按鍵 ]

        private void aStart_Click(object sender, EventArgs e)
        {
            if (aToDate.Value.Date < aFromDate.Value.Date)
            {
                Common.ShowMessage("結束日期不能早於開始日期！", MessageType.Error);
                return;
            }
            string _Message = string.Format("是否確定生成 {0:yyyy/MM/dd} 至 {1:yyyy/MM/dd} 的{2}費用？", aFromDate.Value, aToDate.Value, Common.GetEventCaption(_EventType));
            if (Common.ShowMessage(_Message, MessageType.Question) == DialogResult.OK)
            {
                Start(aFromDate.Value, aToDate.Value, -1);
            }
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region [ 設計 ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.aTopPanel = new Panel();
            this.label1 = new Label();
            this.aFromDate = new DateTimePicker();
            this.label2 = new Label();
            this.aToDate = new DateTimePicker();
            this.aStart = new memdb.controls.button();
            this.aGrid = new memdb.controls.grid();
            this.aBottomPanel = new Panel();
            this.aStatus = new Label();
            this.aClose = new memdb.controls.button();
            this.aTopPanel.SuspendLayout();
            this.aBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aTopPanel
            // 
            this.aTopPanel.Controls.Add(this.label1);
            this.aTopPanel.Controls.Add(this.aFromDate);
            this.aTopPanel.Controls.Add(this.label2);
            this.aTopPanel.Controls.Add(this.aToDate);
            this.aTopPanel.Controls.Add(this.aStart);
            this.aTopPanel.Dock = DockStyle.Top;
            this.aTopPanel.Name = "aTopPanel";
            this.aTopPanel.Size = new Size(900, 56);
            // 
            // label1
            // 
            this.label1.Location = new Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 28);
            this.label1.Text = "由:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aFromDate
            // 
            this.aFromDate.CustomFormat = "yyyy/MM/dd";
            this.aFromDate.Format = DateTimePickerFormat.Custom;
            this.aFromDate.Location = new Point(55, 14);
            this.aFromDate.Name = "aFromDate";
            this.aFromDate.Size = new Size(150, 28);
            this.aFromDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(210, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 28);
            this.label2.Text = "至";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // aToDate
            // 
            this.aToDate.CustomFormat = "yyyy/MM/dd";
            this.aToDate.Format = DateTimePickerFormat.Custom;
            this.aToDate.Location = new Point(255, 14);
            this.aToDate.Name = "aToDate";
            this.aToDate.Size = new Size(150, 28);
            this.aToDate.TabIndex = 1;
            // 
            // aStart
            // 
            this.aStart.Caption = "開始 F5";
            this.aStart.Key = "money";
            this.aStart.ShortcutKey = Keys.F5;
            this.aStart.Location = new Point(420, 8);
            this.aStart.Name = "aStart";
            this.aStart.Size = new Size(125, 40);
            this.aStart.TabIndex = 2;
            this.aStart.Click += new EventHandler(this.aStart_Click);
            // 
            // aGrid
            // 
            this.aGrid.Dock = DockStyle.Fill;
            this.aGrid.Name = "aGrid";
            this.aGrid.TabIndex = 3;
            // 
            // aBottomPanel
            // 
            this.aBottomPanel.Controls.Add(this.aStatus);
            this.aBottomPanel.Controls.Add(this.aClose);
            this.aBottomPanel.Dock = DockStyle.Bottom;
            this.aBottomPanel.Name = "aBottomPanel";
            this.aBottomPanel.Size = new Size(900, 56);
            // 
            // aStatus
            // 
            this.aStatus.Dock = DockStyle.Fill;
            this.aStatus.Name = "aStatus";
            this.aStatus.Padding = new Padding(10, 0, 0, 0);
            this.aStatus.Text = "";
            this.aStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aClose
            // 
            this.aClose.Caption = "關閉 F12";
            this.aClose.Key = "cancel";
            this.aClose.ShortcutKey = Keys.F12;
            this.aClose.Dock = DockStyle.Right;
            this.aClose.Name = "aClose";
            this.aClose.Size = new Size(125, 56);
            this.aClose.TabIndex = 4;
            this.aClose.Click += new EventHandler(this.aClose_Click);
            // 
            // RulesGenerateForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 560);
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aTopPanel);
            this.Controls.Add(this.aBottomPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.KeyPreview = true;
            this.Name = "RulesGenerateForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "生成費用";
            this.aTopPanel.ResumeLayout(false);
            this.aBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
