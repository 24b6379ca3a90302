/*
 * Edits one rental contract, stored as a Flat row for a unit code on a FloorPlan, and turns its
 * money terms into FloorPlanExpense rows. LoadData fills the controls from FloorPlan, FlatAddress,
 * Flat, Customer and StatusDetails while _Loading is raised, so change handlers do not react to
 * half-loaded values. SaveData writes the customer first, then the Flat row. It then rebuilds the
 * deposit, rent, card and extra-info expense rows and keeps every row whose invoice id is above
 * -1. The static ShowEditForm wraps an instance in a modal dialog whose buttons call SaveData,
 * Clone, StopRent and RemoveFlatContract, and OnShowListing and OnShowSearchListing list contracts
 * and open that dialog. The nested Period type splits a date range into billing periods aligned to
 * a start day, for SaveFloorPlanExpenseByRentDay.
 */
using memdb;
using rental.Master;
using Newtonsoft.Json;
using EvlaViaCore.Database;
using EvlaViaCore.General;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using memdb.controls;
using rental.FloorPlan;
using rental.General;
using rental.Report;
using DevExpress.XtraEditors;
using Message = EvlaViaCore.General.Message;
using CommandType = EvlaViaCore.Database.CommandType;

namespace rental.Master {
    public partial class FloorPlanContractEdit : UserControl {

        /// <summary>
        /// One billing period on the rent-day path, holding inclusive start and end dates, whether
        /// it spans a whole cycle from the start day, and its charge. GeneratePeriod builds the
        /// list, GenerateAmount prices it, and SaveFloorPlanExpenseByRentDay turns each entry into
        /// an expense row.
        /// </summary>
        public class Period {
            /// <summary>
            /// False for a first period that does not begin on the start day, and for a last period
            /// cut short by the contract end. These partial periods are priced by the day rather
            /// than at the full amount.
            /// </summary>
            public bool IsFullMonth = false;
            public DateTime StartDate;
            public DateTime EndDate;
            public decimal Amount = 0;

            /// <summary>
            /// Counts both ends, so 2024-01-10 to 2024-01-31 gives 21 + 1 = 22 days. Only the date
            /// parts are compared, so a time of day never adds a fraction.
            /// </summary>
            public int DayCount() {
                return Convert.ToInt32((EndDate.Date - StartDate.Date).TotalDays) + 1;
            }

            /// <summary>
            /// Walks from pStartDate to pEndDate, ending each period on the day before pStartDay in
            /// a following month and starting the next period one day later. Trace with start day 1
            /// over 2024-01-10 to 2024-03-20: Jan 10–31 is partial because it does not start on day
            /// 1, Feb 1–29 is full, and Mar 1–20 is partial because it is clipped to the end.
            /// pStartDay must exist in every month; the rent-day caller clamps it to 1..28. An end
            /// date before the start date yields an empty list.
            /// </summary>
            public static List<Period> GeneratePeriod(DateTime pStartDate, DateTime pEndDate, int pStartDay, decimal pPeriodAmount) {
                List<Period> _Result = new List<Period>();
                DateTime _CurrentDate = pStartDate;
                bool _First = true;
                while (_CurrentDate <= pEndDate) {
                    Period _Period = new Period();
                    _Period.IsFullMonth = true;
                    // The default target is the first of the next month; the period end is derived
                    // from this date below.
                    DateTime _NextMonth = new DateTime(_CurrentDate.Year, _CurrentDate.Month, 1).AddMonths(1);
                    if (_First) {
                        // When the contract starts before the start day in its own month, the
                        // first period ends just before that day in the same month. With start day
                        // 15 and a start of Jan 10, it runs Jan 10–14 instead of Jan 10–Feb 14.
                        if (_CurrentDate.Day < pStartDay) _NextMonth = new DateTime(_CurrentDate.Year, _CurrentDate.Month, 1);
                        if (_CurrentDate.Day != pStartDay) _Period.IsFullMonth = false;
                        _First = false;
                    }
                    // The period ends one day before pStartDay in the target month. A target of
                    // Feb 1 with start day 1 gives Jan 31, and a target of Jan 1 with start day 15
                    // gives Jan 14.
                    DateTime _NextPeriod = new DateTime(_NextMonth.Year, _NextMonth.Month, pStartDay).AddDays(-1);
                    // A period that would run past the contract end is clipped to pEndDate and
                    // marked partial, so no period ever extends beyond the end.
                    if (_NextPeriod > pEndDate) {
                        _NextPeriod = pEndDate;
                        _Period.IsFullMonth = false;
                    }
                    _Period.StartDate = _CurrentDate;
                    _Period.EndDate = _NextPeriod;
                    _Result.Add(_Period);
                    // The next period starts the day after this one ends, so periods are
                    // contiguous, with no gaps and no overlaps.
                    _CurrentDate = _NextPeriod.AddDays(1);
                }
                // Prices the whole list in one pass once every period is known, because the day
                // rate depends on the partial periods taken together.
                GenerateAmount(pPeriodAmount, _Result);
                return _Result;
            }

            /// <summary>
            /// Full periods each get pAmount. Partial periods share one day rate, found by dividing
            /// pAmount by the total days of all partial periods together and flooring the result,
            /// and the remainder goes to the last partial period. Trace: 3000 with partial periods
            /// of 22 and 20 days gives 42 days and a rate of floor(3000 / 42) = 71, leaving a
            /// balance of 3000 − 71 × 42 = 18. The 22-day period gets 1562, the 20-day period gets
            /// 1420 + 18 = 1438, and each full period gets 3000.
            /// </summary>
            public static void GenerateAmount(decimal pAmount, List<Period> pList) {
                // A deferred query that runs again on each use. It returns the same Period objects
                // every time because IsFullMonth is not changed here, so the Last() below updates
                // the object held in pList.
                var _PartialPeriods = pList.Where(_Item => !_Item.IsFullMonth);
                decimal _ShortAmount = 0;
                decimal _ShortBalance = 0;
                int _PartialDays = 0;
                if (_PartialPeriods.Count() > 0) {
                    foreach (Period _Period in _PartialPeriods) {
                        _PartialDays += _Period.DayCount();
                    }
                    // Guards the division. With no partial periods, the rate and balance stay 0
                    // and only full periods are priced.
                    if (_PartialDays > 0) {
                        _ShortAmount = Math.Floor(pAmount / _PartialDays);
                        _ShortBalance = pAmount - (_ShortAmount * _PartialDays);
                    }
                }
                foreach (Period _Period in pList) {
                    if (_Period.IsFullMonth) {
                        _Period.Amount = pAmount;
                    } else {
                        _Period.Amount = _ShortAmount * _Period.DayCount();
                    }
                }
                if (_PartialPeriods.Count() > 0) {
                    _PartialPeriods.Last().Amount += _ShortBalance;
                }
            }

            /// <summary>
            /// Formats dates, day count, amount and a Full marker, for example "2024/02/01 -
            /// 2024/02/29 (29) 3000 Full".
            /// </summary>
            public override string ToString() {
                return string.Format("{0:yyyy/MM/dd} - {1:yyyy/MM/dd} ({2:f0}) {3:f0} {4}", StartDate, EndDate, DayCount(), Amount, IsFullMonth ? "Full" : "");
            }
        }

        /// <summary>
        /// The child controls are declared here; InitializeComponent in the designer part creates
        /// them and lays them out.
        /// </summary>
        memdb.controls.numberinput aRent;
        Label label8;
        TabControl aMainTab;
        TabPage aContractTabPage;
        TabPage aCustomerTabPage;
        Button aSearch;
        Button aClearCustomer;
        TextBox aContract;
        Label label6;
        CustomerEdit aCustomer;
        GroupBox aFlatAddressPanel;
        Label label10;
        TextBox aName;
        TextBox aFlatAddress;
        TextBox aBuilding;
        Label label3;
        Label label5;
        TextBox aFloor;
        Label label1;
        Label label4;
        TextBox aBlock;
        Button aEditCustomer;
        Button aLoadWeb;
        Label label15;
        Label label16;
        DateTimePicker aStartDate;
        DateTimePicker aEndDate;
        TextBox aRemark;
        Label label2;
        ComboBox aPaidType;
        Label aCodeCaption;
        Label label7;
        memdb.controls.numberinput aDeposit;
        Label label9;
        DateTimePicker aDate;
        Label label12;
        TextBox aRef;
        Label label11;
        Panel aCustomerPanel;
        Label label13;
        ComboBox aContractType;
        ComboBox aContactList;
        Button aLoadContract;
        Panel aBottomPanel;
        Label label23;
        ListingCommand aSource;
        TabPage aExtraTabPage;
        FloorPlanContractExtra aExtraInfo;
        TextBox aArea;
        Label label14;
        CheckBox aCustomAddress;
        ComboBox aBuildingList;
        Label label17;
        TextBox aFlatAddress2;
        TabPage aExtraItemTabPage;
        Label label19;
        TabPage aExtraGridTabPage;
        FloorPlanContractExtraGrid aExtraGridExp;
        Label label20;
        FloorPlanContractExtraGrid aExtraGridDisplay;
        Label aRentInd;
        Label label21;
        Label label18;
        DevExpress.XtraEditors.PictureEdit aImage1;
        Label aImageRemark;
        TabPage aFileTabPage;
        FileGridControl aFileGridControl;
        TextBox aStatusRemark;
        Label label22;
        ComboBox aEndDateSelectionList;
        /// <summary>
        /// Id of the FloorPlan the contract belongs to. It stays -1 until LoadData sets it, and
        /// SaveData writes it to flat_flr_auto_id.
        /// </summary>
        long _FloorPlanAutoID = -1;
        /// <summary>
        /// Unit code. It is written to flat_code on save and used in the overlap check and the
        /// title.
        /// </summary>
        string _Key = "";
        /// <summary>
        /// Id of the loaded Flat row. -1 means a new contract: SaveData then inserts instead of
        /// updating, and IsValid checks for overlaps without excluding any row.
        /// </summary>
        long _FlatAutoID = -1;
        /// <summary>
        /// Section whose price list RefreshPaidTypePrice reads and whose extra info supplies a
        /// default area. It is -1 when the editor is opened from a list, from another contract or
        /// as a clone.
        /// </summary>
        long _SectionAutoID = -1;
        /// <summary>
        /// The row LoadData found. SaveData reads its customer id, and the stop and cancel buttons
        /// read its id and end date. It is null for a new contract.
        /// </summary>
        DataRow CurrentDataRow = null;
        /// <summary>
        /// Customer picked through search in this session, or -1 when none has been picked or the
        /// pick was cleared.
        /// </summary>
        long _SelectedCustomerAutoID = -1;
        public bool _BlobDB = false;
        /// <summary>
        /// Raised while the control fills itself, so the paid-type, rent and end-date handlers do
        /// not recompute prices or dates from partly loaded values.
        /// </summary>
        bool _Loading = false;
        /// <summary>
        /// When set, the contract number box is editable and numbers are not generated, except to
        /// fill a blank number on a new contract's first save.
        /// </summary>
        public bool UseContractCustomCode = false;
        /// <summary>
        /// When set, a typed rent is copied into the proprice extra item.
        /// </summary>
        public bool UsePromotePrice = false;

        /// <summary>
        /// Settings are read first. _Loading is then raised around the combo fills, so that binding
        /// the paid-type list and selecting Monthly does not run RefreshPaidTypePrice before any
        /// section is known.
        /// </summary>
        public FloorPlanContractEdit() {
            this.InitializeComponent();
            this.UseContractCustomCode = Common.GetSetting<int>("contract_custom_code", 0) == 1;
            this.UsePromotePrice = Common.GetSetting("exp_use_proprice", "0") == "1";
            this._Loading = true;
            this.LoadPaidType();
            this.LoadContactType();
            this.aCustomer.LoadCustomerType();
            this.aCustomer.SetReadOnly(false);
            aExtraInfo.Init();
            aExtraGridDisplay.InitCombo();
            aExtraGridDisplay.InitGridItem("item_dis_", 10, false, 2);
            aExtraGridExp.InitCombo();
            aExtraGridExp.InitGridItem("item_exp_", 10, true, 1);
            // Unless contract_extra is "1", the three extra tabs are removed from view. Their
            // controls still exist and are still loaded and saved by LoadData and SaveData.
            if (Common.GetSetting("contract_extra", "0") != "1") {
                aMainTab.TabPages.Remove(aExtraTabPage);
                aMainTab.TabPages.Remove(aExtraItemTabPage);
                aMainTab.TabPages.Remove(aExtraGridTabPage);
            }
            LoadSource();
            // _BlobDB must be known before InitFileControl runs, because InitFileControl removes
            // the file tab when it is false.
            _BlobDB = Common.CheckBlobDB();
            InitFileControl();
            // With custom codes, the contract number box, which the designer creates disabled, is
            // opened for typing.
            if (UseContractCustomCode) aContract.Enabled = true;
            // Month choices for the end-date shortcut come from a comma list such as the default
            // "1,2,4,6,8,12,24". Empty entries are dropped by the split, and entries that do not
            // parse as int are skipped. Items are stored as boxed int, which the selection handler
            // unboxes.
            string _Months = Common.GetSetting("month-selection-list", "1,2,4,6,8,12,24");
            aEndDateSelectionList.Items.Clear();
            foreach (var _Month in _Months.Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries)) {
                int _MonthValue = 0;
                if (int.TryParse(_Month, out _MonthValue)) {
                    aEndDateSelectionList.Items.Add(_MonthValue);
                }
            }
            // Lowered only at the very end, so any change events raised while the lists filled
            // were ignored.
            this._Loading = false;
        }

        /// <summary>
        /// Without the blob store, the file tab is removed and nothing else is set up. Otherwise
        /// the size setting is read in megabytes: the default of 5 gives 5 × 1048576 = 5242880
        /// bytes, and any value under 1 MB, such as 0.5, is raised to 1048576. LoadFlatFile("")
        /// starts the grid on an empty storage name before any contract is loaded.
        /// </summary>
        public void InitFileControl() {
            if (!_BlobDB) {
                aMainTab.TabPages.Remove(aFileTabPage);
                return;
            }
            string aFilter = Common.GetSetting("contract_file_filter", "");
            decimal aFileMaxSize = Common.GetSetting<decimal>("contract_file_size", 5);
            // An empty filter setting leaves the grid's own filter in place.
            if (!string.IsNullOrEmpty(aFilter)) aFileGridControl.Filter = aFilter;
            int iSize = 1048576;
            aFileGridControl.MaxSize = Convert.ToInt32(iSize * aFileMaxSize);
            if (aFileGridControl.MaxSize < iSize) {
                aFileGridControl.MaxSize = iSize;
            }
            aFileGridControl.LoadFlatFile("");
        }

        /// <summary>
        /// Configures the source picker for contract sources. It also fills the building list used
        /// by custom addresses with enabled buildings, sorted by name and keyed by _auto_id.
        /// </summary>
        public void LoadSource() {
            aSource.Caption = "租約來源";
            aSource.Type = ListingType.ContractSource;
            // Query template with a {0} placeholder for a source id; it selects the Flat rows that
            // use that source.
            aSource.CheckSql = "select * from [Flat] where flat_source_auto_id = {0}";
            aSource.LoadData();
            DataTable dt = Common.DBController.Fill("select * from Building where blg_enabled=1 order by blg_name");
            aBuildingList.ValueMember = "_auto_id";
            aBuildingList.DisplayMember = "blg_name";
            aBuildingList.DataSource = dt;
        }

        /// <summary>
        /// Fills the contract type combo with enabled types and puts a blank row with _auto_id -1
        /// at the top. This lets ClearData's SelectedValue = -1 and a stored type of -1 both land
        /// on the blank choice.
        /// </summary>
        public void LoadContactType() {
            DataTable dt = Common.DBController.Fill("select * from ContractType where cot_enabled=1 order by cot_name");
            DataRow dr = dt.NewRow();
            dr["_auto_id"] = -1;
            dr["cot_name"] = " ";
            dt.Rows.InsertAt(dr, 0);
            aContractType.ValueMember = "_auto_id";
            aContractType.DisplayMember = "cot_name";
            aContractType.DataSource = dt;
        }

        /// <summary>
        /// Builds the paid-type list from PaidType values and their captions, then selects Monthly.
        /// With payment_monthly_only set to "1", only Monthly is listed; LoadData later appends a
        /// contract's stored type if it is missing.
        /// </summary>
        public void LoadPaidType() {
            DataTable dt = new DataTable();
            dt.Columns.Add("key", typeof(int));
            dt.Columns.Add("value", typeof(string));
            bool _OnlyMonthly = Common.GetSetting("payment_monthly_only", "0") == "1";
            if (_OnlyMonthly) {
                dt.Rows.Add((int)PaidType.Monthly, Common.GetPaidTypeCaption(PaidType.Monthly));
            } else {
                dt.Rows.Add((int)PaidType.Daily, Common.GetPaidTypeCaption(PaidType.Daily));
                dt.Rows.Add((int)PaidType.Monthly, Common.GetPaidTypeCaption(PaidType.Monthly));
                dt.Rows.Add((int)PaidType.Yearly, Common.GetPaidTypeCaption(PaidType.Yearly));
            }
            aPaidType.ValueMember = "key";
            aPaidType.DisplayMember = "value";
            aPaidType.DataSource = dt;
            aPaidType.SelectedValue = (int)PaidType.Monthly;
        }

        /// <summary>
        /// Cancels a contract only when the contract exists and none of its FloorPlanExpense or
        /// FlatExpense rows has an invoice id above 0. Each failed check shows an error and skips
        /// the remaining steps. After an OK confirmation it deletes the Flat row, then its
        /// FloorPlanExpense rows, then its FlatExpense rows, each step running only if the previous
        /// one succeeded. Returns true only when all three deletes succeed, and false on any
        /// refusal or failure.
        /// </summary>
        public static bool RemoveFlatContract(long pFlatAutoID) {
            bool _Result = false;
            bool _Cancel = false;
            string _Sql = string.Format("select Flat.*, Customer.cus_name, Customer.cus_code  from Flat left join Customer on Flat.flat_cus_auto_id = Customer._auto_id where Flat._auto_id = {0}", pFlatAutoID);
            DataTable _Flat = Common.DBController.Fill(_Sql);
            if (_Flat.Rows.Count <= 0) {
                Common.ShowMessage("沒有此租約！沒法取消。", Message.MessageType.Error);
                _Cancel = true;
            }
            DataTable _FloorPlanExpense = null;
            if (!_Cancel) {
                // The FloorPlanExpense and FlatExpense checks share one message; either table
                // holding an invoiced row blocks the cancel.
                _Sql = string.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id > 0", pFlatAutoID);
                _FloorPlanExpense = Common.DBController.Fill(_Sql);
                if (_FloorPlanExpense.Rows.Count > 0) {
                    Common.ShowMessage("此租約客戶已付款！沒法取消。", Message.MessageType.Error);
                    _Cancel = true;
                }
            }
            if (!_Cancel) {
                _Sql = string.Format("select * from FlatExpense where exp_flat_auto_id = {0} and exp_inv_auto_id > 0", pFlatAutoID);
                _FloorPlanExpense = Common.DBController.Fill(_Sql);
                if (_FloorPlanExpense.Rows.Count > 0) {
                    Common.ShowMessage("此租約客戶已付款！沒法取消。", Message.MessageType.Error);
                    _Cancel = true;
                }
            }
            if (!_Cancel) {
                string _Message = string.Format(
                    "客戶: {0} ({1})\r\n編號: {2}\r\n租約號碼: {3}\r\n租期: {4} - {5}\r\n\r\n所有此租約的租金及費用將會刪除，是否確定取消？\r\n",
                    _Flat.Rows[0]["cus_name"],
                    _Flat.Rows[0]["cus_code"],
                    _Flat.Rows[0]["flat_code"],
                    _Flat.Rows[0]["flat_contract"],
                    Convert.ToDateTime(_Flat.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd"),
                    Convert.ToDateTime(_Flat.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                if (Common.ShowMessage(_Message, Message.MessageType.AskYesNo) == DialogResult.OK) {
                    _Result = Common.DBController.ExecuteQuery(string.Format("delete from [Flat] where _auto_id = {0}", pFlatAutoID));
                    if (_Result) {
                        _Result = Common.DBController.ExecuteQuery(string.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} ", pFlatAutoID));
                        if (_Result) {
                            _Result = Common.DBController.ExecuteQuery(string.Format("delete from FlatExpense where exp_flat_auto_id = {0} ", pFlatAutoID));
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Resets the control and fills the address from the FloorPlan, replacing it with the
        /// contract's FlatAddress row when there is one. It then loads the contract by id, or, when
        /// pFlatAutoID is -1 or less, finds the contract for pKey on this FloorPlan whose period
        /// covers pCurrentDate. When no contract is found, it prepares a blank new one dated
        /// pCurrentDate. The status remark, extra tabs, title and image are filled last, and
        /// _Loading stays raised until the end.
        /// </summary>
        public void LoadData(long pFloorPlanAutoID, string pKey, long pFlatAutoID, DateTime pCurrentDate, long pSectionAutoID) {
            this._Loading = true;
            string _FlatFilter = "";
            // ClearData resets the id fields, so the ids are assigned only after it runs.
            this.ClearData();
            this._FlatAutoID = pFlatAutoID;
            this._FloorPlanAutoID = pFloorPlanAutoID;
            this._Key = pKey;
            this._SectionAutoID = pSectionAutoID;
            // This filter is used only by the by-id query. The date query runs only when the id is
            // -1 or less, and in that case the filter is empty.
            if (_FlatAutoID > -1) {
                _FlatFilter = string.Format(" and Flat._auto_id = {0} ", _FlatAutoID);
            }
            // The FloorPlan's caption, building, floor, unit and addresses are the defaults for
            // the address group.
            string sql = string.Format(@"select FloorPlan.*, Building.blg_name
                                            , Building._auto_id as blg_auto_id
                                            from Building
                                            inner join FloorPlan on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where FloorPlan._auto_id = {0}
                                            ", pFloorPlanAutoID);
            DataTable dtPlan = Common.DBController.Fill(sql);
            if (dtPlan.Rows.Count > 0) {
                this.aName.Text = dtPlan.Rows[0]["flr_caption"].ToString();
                this.aBuilding.Text = dtPlan.Rows[0]["blg_name"].ToString();
                this.aFloor.Text = dtPlan.Rows[0]["flr_floor"].ToString();
                this.aBlock.Text = dtPlan.Rows[0]["flr_block"].ToString();
                this.aFlatAddress.Text = dtPlan.Rows[0]["flr_address"].ToString();
                this.aFlatAddress2.Text = dtPlan.Rows[0]["flr_address2"].ToString();
                this.aBuildingList.SelectedValue = dtPlan.Rows[0]["blg_auto_id"];
            }
            // A FlatAddress row means the contract carries its own address. Its values replace the
            // FloorPlan ones, and the custom-address box is ticked, which enables the address
            // fields through RefreshCustomAddress.
            string sql1 = string.Format(@"select FlatAddress.*, Building.blg_name
                                            , Building._auto_id as blg_auto_id
                                            from FlatAddress
                                            inner join Flat on Flat._auto_id = FlatAddress.add_flat_auto_id
                                            inner join Building on Building._auto_id = FlatAddress.add_blg_auto_id
                                            where Flat._auto_id = {0}
                                            ", pFlatAutoID);
            DataTable dtAdd = Common.DBController.Fill(sql1);
            if (dtAdd.Rows.Count > 0) {
                this.aName.Text = dtAdd.Rows[0]["add_caption"].ToString();
                this.aBuilding.Text = dtAdd.Rows[0]["blg_name"].ToString();
                this.aFloor.Text = dtAdd.Rows[0]["add_floor"].ToString();
                this.aBlock.Text = dtAdd.Rows[0]["add_block"].ToString();
                this.aFlatAddress.Text = dtAdd.Rows[0]["add_address"].ToString();
                this.aFlatAddress2.Text = dtAdd.Rows[0]["add_address2"].ToString();
                this.aBuildingList.SelectedValue = dtAdd.Rows[0]["blg_auto_id"];
                aCustomAddress.Checked = true;
            }
            aCodeCaption.Text = pKey;
            string sql2;
            // Looks up by unit code and date: the contract whose start and end include
            // pCurrentDate, earliest start first. Only the first row is used.
            if (pFlatAutoID <= -1) {
                sql2 = string.Format(@"select FloorPlan.*
                                            , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1, Flat.flat_paidtype, flat_remark
                                            , Flat._auto_id as flat_auto_id, Flat.flat_cus_auto_id, Flat.flat_contract
                                            , Flat.flat_manage_size1, flat_date, flat_ref, flat_cot_auto_id
                                            , Flat.flat_source_auto_id
                                            , Flat.flat_area
                                            , Building.blg_name
                                            from Flat
                                            inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where flat_flr_auto_id = {0} and flat_code = '{1}'
                                            and ('{2}' >= flat_startdate and '{2}' <= flat_enddate)
                                            " + _FlatFilter + @"
                                            order by Flat.flat_startdate, Flat.flat_enddate
                                            ", pFloorPlanAutoID, Common.ReplaceSqlQuote(pKey)[0], pCurrentDate.ToString("yyyy/MM/dd"));
            } else {
                // Looks up by id alone. The 1=1 lets the id filter be appended with its leading
                // "and".
                sql2 = string.Format(@"select FloorPlan.*
                                            , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1, Flat.flat_paidtype, flat_remark
                                            , Flat._auto_id as flat_auto_id, Flat.flat_cus_auto_id, Flat.flat_contract
                                            , Flat.flat_manage_size1, flat_date, flat_ref, flat_cot_auto_id
                                            , Flat.flat_source_auto_id
                                            , Flat.flat_area
                                            , Building.blg_name
                                            from Flat
                                            inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where 1=1
                                            " + _FlatFilter + @"
                                            order by Flat.flat_startdate, Flat.flat_enddate
                                            ");
            }
            DataTable dt = Common.DBController.Fill(sql2);
            if (dt.Rows.Count > 0) {
                CurrentDataRow = dt.Rows[0];
                // When the contract is found by date, this is the first point where its id is
                // known. It is set before the dates below, so RefreshCode, fired by their change
                // events, sees an existing contract and leaves the number alone.
                this._FlatAutoID = Convert.ToInt64(dt.Rows[0]["flat_auto_id"]);
                // Rent and deposit are shown with Common.PriceFormat.
                this.aRent.Text = Convert.ToDecimal(dt.Rows[0]["flat_rental_size1"]).ToString(Common.PriceFormat);
                this.aDeposit.Text = Convert.ToDecimal(dt.Rows[0]["flat_manage_size1"]).ToString(Common.PriceFormat);
                this.aStartDate.Value = Convert.ToDateTime(dt.Rows[0]["flat_startdate"]);
                this.aEndDate.Value = Convert.ToDateTime(dt.Rows[0]["flat_enddate"]);
                this.aRemark.Text = dt.Rows[0]["flat_remark"].ToString();
                this.aArea.Text = dt.Rows[0]["flat_area"].ToString();
                int aPaidType = Convert.ToInt32(dt.Rows[0]["flat_paidtype"]);
                // With monthly-only payment, a contract saved with another paid type would have no
                // list entry to select. The loop checks the list's keys and appends the stored
                // type with its caption so SelectedValue can show it; for example, a stored Daily
                // contract adds a Daily row after Monthly.
                bool _OnlyMonthly = Common.GetSetting("payment_monthly_only", "0") == "1";
                if (_OnlyMonthly) {
                    PaidType aType = (PaidType)aPaidType;
                    DataTable _Source = this.aPaidType.DataSource as DataTable;
                    if (_Source != null) {
                        bool _Added = false;
                        foreach (DataRow _DataRow in _Source.Rows) {
                            if (Convert.ToInt32(_DataRow["key"]) == aPaidType) {
                                _Added = true;
                                break;
                            }
                        }
                        if (!_Added) {
                            _Source.Rows.Add(new object[] { aPaidType, Common.GetPaidTypeCaption(aType) });
                        }
                    }
                }
                this.aPaidType.SelectedValue = aPaidType;
                long aContractType = Convert.ToInt64(dt.Rows[0]["flat_cot_auto_id"]);
                this.aContractType.SelectedValue = aContractType;
                this.aContract.Text = dt.Rows[0]["flat_contract"].ToString();
                // A null source leaves the picker at the -1 set by ClearData.
                if (!dt.Rows[0].IsNull("flat_source_auto_id")) aSource.SetValue(Convert.ToInt64(dt.Rows[0]["flat_source_auto_id"]));
                this.aDate.Value = Convert.ToDateTime(dt.Rows[0]["flat_date"]);
                this.aRef.Text = dt.Rows[0]["flat_ref"].ToString();
                // The title gets a status name and colours from FlatCanvas.CheckExpiryInfo,
                // comparing this end date with pCurrentDate.
                FlatCanvas.ExpiryInfo _ExpiryInfo = FlatCanvas.CheckExpiryInfo(aEndDate.Value, pCurrentDate, ExpiryScope.Contract);
                this.aCodeCaption.Text += " [" + _ExpiryInfo.Name + "]";
                this.aCodeCaption.ForeColor = _ExpiryInfo.ForeColor;
                this.aCodeCaption.BackColor = _ExpiryInfo.BackColor;
                this.LoadCustomer(Convert.ToInt64(dt.Rows[0]["flat_cus_auto_id"]));
                aImage1.Image = Common.GetFlatImage(_FlatAutoID, 1);
                LoadFlatFile(_FlatAutoID);
            } else {
                FlatCanvas.ExpiryInfo _ExpiryInfo = FlatCanvas.CheckExpiryInfo(null, pCurrentDate, ExpiryScope.Contract);
                this.aCodeCaption.Text += " [" + _ExpiryInfo.Name + "]";
                this.aCodeCaption.ForeColor = _ExpiryInfo.ForeColor;
                this.aCodeCaption.BackColor = _ExpiryInfo.BackColor;
                this.aStartDate.Value = pCurrentDate;
                this.aEndDate.Value = pCurrentDate;
                DataTable _SectionExtra = Common.DBController.Fill(string.Format("select * from FloorPlanSectionExtraInfo where pex_fls_auto_id = {0}", _SectionAutoID));
                if (_SectionExtra.Rows.Count > 0) {
                    aArea.Text = _SectionExtra.Rows[0]["pex_area"].ToString();
                }
                this.ClearCustomer();
            }
            // Any failure of the status query is caught and leaves the remark empty, the same as
            // when no row matches.
            try {
                DataTable dtStatus = Common.DBController.Fill(string.Format("select * from StatusDetails where std_code = '{0}'", Common.ReplaceSqlQuote(pKey)));
                if (dtStatus.Rows.Count > 0) {
                    aStatusRemark.Text = dtStatus.Rows[0]["std_remark"].ToString();
                } else {
                    aStatusRemark.Text = "";
                }
            } catch (Exception) {
                aStatusRemark.Text = "";
            }
            // Gives the title its final form of date, unit code and status, for example
            // "2024/03/01 - A12 [status]".
            this.aCodeCaption.Text = $"{pCurrentDate.ToString("yyyy/MM/dd")} - {this.aCodeCaption.Text}";
            // The extra tabs load with _FlatAutoID, which is still -1 for a new contract.
            this.aExtraInfo.LoadData(_FlatAutoID);
            this.aExtraGridDisplay.LoadData(_FlatAutoID);
            this.aExtraGridExp.LoadData(_FlatAutoID);
            // _Loading is lowered before RefreshImage, which only updates the size label.
            this._Loading = false;
            RefreshImage();
        }

        /// <summary>
        /// Files are stored per contract under "con-file-" plus the id; id 57 gives "con-file-57".
        /// Without the blob store the call does nothing.
        /// </summary>
        public void LoadFlatFile(long pFlatAutoID) {
            if (!_BlobDB) return;
            string aStorageName = string.Format("con-file-{0}", pFlatAutoID);
            aFileGridControl.LoadFlatFile(aStorageName);
        }

        /// <summary>
        /// Writes the grid's files under the same storage name LoadFlatFile reads, so a contract's
        /// files round-trip by id.
        /// </summary>
        public void SaveFlatFile(long pFlatAutoID) {
            if (!_BlobDB) return;
            string aStorageName = string.Format("con-file-{0}", pFlatAutoID);
            aFileGridControl.SaveFlatFile(aStorageName);
        }

        public void LoadExtraInfo() {

        }

        /// <summary>
        /// Forgets any searched customer, empties the customer tab, makes it editable and hides the
        /// edit button.
        /// </summary>
        public void ClearCustomer() {
            _SelectedCustomerAutoID = -1;
            this.aCustomer.ClearData();
            this.aCustomer.SetReadOnly(false);
            aEditCustomer.Visible = false;
        }

        public void HideCustomerEdit() {
            this.aCustomerPanel.Visible = false;
        }

        /// <summary>
        /// A customer that is found is shown read-only with the edit button visible. A missing id
        /// clears the tab and leaves it editable, so a contract whose customer row is gone behaves
        /// like one with no customer.
        /// </summary>
        public void LoadCustomer(long pAutoID) {
            string sqlString = string.Format(@"select * from customer where _auto_id = {0}", pAutoID);
            DataTable dt = Common.DBController.Fill(sqlString);
            if (dt.Rows.Count > 0) {
                this.aCustomer.LoadData(dt.Rows[0]);
                this.aCustomer.SetReadOnly(true);
                aEditCustomer.Visible = true;
            } else {
                this.aCustomer.ClearData();
                this.aCustomer.SetReadOnly(false);
                aEditCustomer.Visible = false;
            }
        }

        /// <summary>
        /// Toggles every editable field, using ReadOnly for text boxes and Enabled for pickers,
        /// combos and panels, and passes the state on to the three extra tabs.
        /// </summary>
        public void SetReadonly(bool pReadonly) {
            this.aName.ReadOnly = pReadonly;
            this.aBuilding.ReadOnly = pReadonly;
            this.aFloor.ReadOnly = pReadonly;
            this.aBlock.ReadOnly = pReadonly;
            this.aContractType.Enabled = !pReadonly;
            this.aContract.ReadOnly = pReadonly;
            this.aRent.ReadOnly = pReadonly;
            this.aDeposit.ReadOnly = pReadonly;
            this.aStartDate.Enabled = !pReadonly;
            this.aEndDate.Enabled = !pReadonly;
            this.aRemark.ReadOnly = pReadonly;
            this.aArea.ReadOnly = pReadonly;
            this.aPaidType.Enabled = !pReadonly;
            this.aSource.Enabled = !pReadonly;
            this.aDate.Enabled = !pReadonly;
            this.aRef.ReadOnly = pReadonly;
            this.aCustomerPanel.Enabled = !pReadonly;
            this.aExtraInfo.SetReadOnly(pReadonly);
            this.aExtraGridDisplay.SetReadonly(pReadonly);
            this.aExtraGridExp.SetReadonly(pReadonly);
            // Only when the control already sits on a form is memdb.main.AddHighlight called on
            // that form's controls.
            if (this.FindForm() != null) {
                memdb.main.AddHighlight(this.FindForm(), this.FindForm().Controls);
            }
            aCustomAddress.Enabled = !pReadonly;
            this.aFlatAddressPanel.Enabled = !pReadonly;
            this.aEndDateSelectionList.Enabled = !pReadonly;
        }

        /// <summary>
        /// Hides the strip listing the unit's other contracts.
        /// </summary>
        public void HideBottomPanel() {
            this.aBottomPanel.Visible = false;
        }

        /// <summary>
        /// Resets the ids and fields to a blank contract dated today by the database clock, with
        /// Monthly payment, no type and no source. Without custom codes, a contract number is
        /// generated from today's date. The customer tab is not touched here.
        /// </summary>
        public void ClearData() {
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            CurrentDataRow = null;
            _FlatAutoID = -1;
            _FloorPlanAutoID = -1;
            _Key = "";
            _SectionAutoID = -1;
            this.aName.Text = "";
            this.aBuilding.Text = "";
            this.aFloor.Text = "";
            this.aBlock.Text = "";
            this.aContract.Text = "";
            if (UseContractCustomCode) {
                this.aContract.Text = "";
            } else {
                aContract.Text = Common.GetContractCode(true, false, _Today, _Today);
            }
            aCodeCaption.Text = "";
            this.aRent.Text = "0";
            this.aDeposit.Text = "0";
            this.aStartDate.Value = _Today;
            this.aEndDate.Value = _Today;
            this.aRemark.Text = "";
            this.aArea.Text = "";
            this.aPaidType.SelectedValue = (int)PaidType.Monthly;
            // -1 selects the blank type row added by LoadContactType.
            this.aContractType.SelectedValue = -1;
            aSource.SetValue(-1);
            this.aDate.Value = Common.DBController.GetSystemDateTime().Date;
            this.aRef.Text = "";
        }

        /// <summary>
        /// Opens the contract editor as a modal dialog and returns true when it closes with OK,
        /// which happens after a save, stop or cancel. With an existing id, pShowEditButton opens
        /// the contract read-only with an edit button; pHideSave opens it view-only;
        /// pHideOtherContract hides the other-contracts strip; pClone turns the loaded contract
        /// into the next one. Each action button receives the result of Common.CheckUserKey for its
        /// key as its last argument.
        /// </summary>
        public static bool ShowEditForm(long pFloorPlanAutoID, string pKey, long pFlatAutoID, DateTime pCurrentDate, long pSectionAutoID, bool pShowEditButton = false, bool pHideSave = false, bool pHideOtherContract = false, bool pClone = false) {
            bool _Result = false;
            FloorPlanContractEdit _Edit = new FloorPlanContractEdit();
            _Edit.LoadData(pFloorPlanAutoID, pKey, pFlatAutoID, pCurrentDate, pSectionAutoID);
            using (memdb.controls.editform _ListForm = new memdb.controls.editform()) {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "迷你倉租約";
                string type = EventType.Flat.ToString().ToLower();
                // Permission key prefix for the payment buttons, built from the Flat event type.
                string step = type + "-group-2";
                // Declared before any button exists so the handlers can refer to buttons created
                // later. The lambdas read these variables when clicked, and the null checks cover
                // buttons never created under the current flags.
                memdb.controls.button _SaveButton = null;
                memdb.controls.button _EditButton = null;
                memdb.controls.button _InvoiceButton = null;
                memdb.controls.button _PrintButton = null;
                memdb.controls.button _InvoiceListingButton = null;
                memdb.controls.button _StopRentButton = null;
                memdb.controls.button _CancelRentButton = null;
                memdb.controls.button _CloneButton = null;
                // The non-short-circuit & gives the same result as && here, because both sides are
                // plain bools.
                if ((pFlatAutoID > 0) & pShowEditButton) {
                    _Edit.SetReadonly(true);
                    // Edit switches the dialog to editing: Save becomes usable, and every other
                    // action is disabled until the dialog closes.
                    _EditButton = _ListForm.AddButton("修改", "edit", Keys.F1, true,
                        (sender2, e2) => {
                            if (_SaveButton != null) _SaveButton.Enabled = true;
                            if (_EditButton != null) _EditButton.Enabled = false;
                            if (_InvoiceButton != null) _InvoiceButton.Enabled = false;
                            if (_PrintButton != null) _PrintButton.Enabled = false;
                            if (_InvoiceListingButton != null) _InvoiceListingButton.Enabled = false;
                            if (_StopRentButton != null) _StopRentButton.Enabled = false;
                            if (_CancelRentButton != null) _CancelRentButton.Enabled = false;
                            if (_CloneButton != null) _CloneButton.Enabled = false;
                            _Edit.SetReadonly(false);
                        }
                        , null, Common.CheckUserKey("contract-edit"));
                    // Takes a payment against this contract through InvoiceEdit.
                    _InvoiceButton = _ListForm.AddButton("繳款", "money", Keys.F2, true,
                    (sender, e) => {
                        bool _Added = InvoiceEdit.ShowEditForm(null, (long)PaidType.Monthly, pFlatAutoID, EventType.Flat);
                        if (_Added) {

                        }
                    }
                    , null, Common.CheckUserKey(step + "-pay-add-only"));
                }
                // Printing needs only an id, so it is offered for any id above -1, even when the
                // dialog is not in edit mode.
                if (pFlatAutoID > -1) {
                    _PrintButton = _ListForm.AddButton("列印借用書", "print", Keys.F11, true,
                        (sender2, e2) => {
                            FlatContractReport.ShowReport(pFlatAutoID, true);
                        }
                        , null, Common.CheckUserKey("contract-print"));
                }
                if (!pHideSave) {
                    _InvoiceListingButton = _ListForm.AddButton("繳款記錄", "print", Keys.None, true,
                        (sender2, e2) => {
                            // Opens the payment records listing for this FloorPlan and unit code.
                            e2.Args = new InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal) { ShowFlatFilter = false };
                            InvoiceEdit.OnShowListingType(sender2, e2, EventType.Flat, pFloorPlanAutoID, pKey);
                        }
                        , null, Common.CheckUserKey(step + "-pay"));
                }
                if ((pFlatAutoID > 0) & pShowEditButton) {
                    _StopRentButton = _ListForm.AddButton("停租", "setup", Keys.None, true,
                        (sender2, e2) => {
                            // Uses the row LoadData found and passes its current end date as the
                            // default stop date. A successful stop closes the dialog with OK so
                            // the caller can refresh.
                            DataRow _Flat = _Edit.CurrentDataRow;
                            if (_Flat != null) {
                                long _AutoID = Convert.ToInt64(_Flat["flat_auto_id"]);
                                DateTime _Date = Convert.ToDateTime(_Flat["flat_enddate"]);
                                if (StopRent(_Date, _AutoID)) {
                                    _ListForm.DialogResult = DialogResult.OK;
                                }
                            }
                        }
                        , null, Common.CheckUserKey("contract-stop"));
                    // Cancelling deletes the contract and its expenses; on success the dialog
                    // closes with OK.
                    _CancelRentButton = _ListForm.AddButton("取消租約", "setup", Keys.None, true,
                        (sender2, e2) => {
                            DataRow _Flat = _Edit.CurrentDataRow;
                            if (_Flat != null) {
                                long _AutoID = Convert.ToInt64(_Flat["flat_auto_id"]);
                                if (RemoveFlatContract(_AutoID)) {
                                    _ListForm.DialogResult = DialogResult.OK;
                                }
                            }
                        }
                        , null, Common.CheckUserKey("contract-cancel"));
                }
                // View-only mode: no save button, no customer buttons, no other-contracts strip,
                // and every field read-only.
                if (pHideSave) {
                    _Edit.HideBottomPanel();
                    _Edit.HideCustomerEdit();
                    _Edit.SetReadonly(true);
                } else {
                    // Save validates, asks for confirmation and saves. On success it attaches a
                    // FormClosed handler before closing the dialog with OK; that handler hides
                    // this dialog and reopens the saved contract by its new id in read-only edit
                    // mode.
                    _SaveButton = _ListForm.AddButton("儲存", "save", Keys.F4, false,
                    (sender2, e2) => {
                        if (_Edit.IsValid()) {
                            if (Common.ShowMessage("是否確定儲存？", Message.MessageType.AskYesNo) == DialogResult.OK) {
                                long _FlatAutoID = -1;
                                if (_Edit.SaveData(pKey, ref _FlatAutoID)) {
                                    _ListForm.FormClosed += (sender, e) => {
                                        _ListForm.Visible = false;
                                        ShowEditForm(pFloorPlanAutoID, pKey, _FlatAutoID, pCurrentDate, pSectionAutoID, true, false, false, false);
                                    };
                                    _ListForm.DialogResult = DialogResult.OK;
                                }
                            }
                        }
                    }
                    , null);
                }
                if ((pFlatAutoID > 0) & pShowEditButton) {
                    _CloneButton = _ListForm.AddButton("複製續約", "edit", Keys.None, true,
                        (sender2, e2) => {
                            // Clone opens a second editor on the same contract with pClone set, no
                            // section and the other-contracts strip hidden. Saving there inserts a
                            // new contract.
                            if (ShowEditForm(pFloorPlanAutoID, pKey, pFlatAutoID, pCurrentDate, -1, pShowEditButton, false, true, true)) {

                            }
                        }
                        , null, Common.CheckUserKey("contract-clone"));
                }
                if (pHideOtherContract) _Edit.HideBottomPanel();
                // In read-only edit mode, Save starts disabled and is enabled by the edit button.
                if ((pFlatAutoID > 0) & pShowEditButton) {
                    if (_SaveButton != null) _SaveButton.Enabled = false;
                }
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false,
                    (sender2, e2) => {
                        _ListForm.Close();
                    }
                    , null);
                _ListForm.RefreshButton();
                // The editor is placed on the form before the price refresh and list load below,
                // so those run on a control that is already hosted.
                _ListForm.AddContent(_Edit, true);
                // A new contract takes its rent and deposit from the section price list for the
                // selected paid type.
                if (_Edit._FlatAutoID <= 0) {
                    _Edit.RefreshPaidTypePrice();
                }
                // Lists the unit's other contracts, leaving out the one shown.
                _Edit.LoadContractList(pKey, pFlatAutoID);
                // The clone call passes pHideSave false, so the save button exists here. Every
                // other action button is hidden, the fields become editable, and Clone turns the
                // loaded contract into the one that follows it.
                if (pClone) {
                    _SaveButton.Enabled = true;
                    if (_EditButton != null) _EditButton.Visible = false;
                    if (_InvoiceButton != null) _InvoiceButton.Visible = false;
                    if (_PrintButton != null) _PrintButton.Visible = false;
                    if (_InvoiceListingButton != null) _InvoiceListingButton.Visible = false;
                    if (_StopRentButton != null) _StopRentButton.Visible = false;
                    if (_CancelRentButton != null) _CancelRentButton.Visible = false;
                    if (_CloneButton != null) _CloneButton.Visible = false;
                    _Edit.SetReadonly(false);
                    _Edit.Clone();

                }
                if (_ListForm.ShowDialog() == DialogResult.OK) {
                    _Result = true;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Checks, in order: the customer tab's own validation (which shows no message here), a
        /// selected paid type, an image of at most 500 KB, and no other contract for this FloorPlan
        /// and unit code overlapping the chosen period. Each later check runs only if the earlier
        /// ones passed. Returns true only when all of them pass.
        /// </summary>
        public bool IsValid() {
            bool _Result = true;
            if (!this.aCustomer.IsValid()) {
                _Result = false;
            } else if (this.aPaidType.SelectedValue == null) {
                Common.ShowMessage("請輸入租約資料！", Message.MessageType.Error);
                _Result = false;
            }
            if (_Result) {
                if (aImage1.Image != null) {
                    // The size is in whole kilobytes by integer division, so 512000 bytes counts
                    // as 500 and passes, while 513024 bytes counts as 501 and fails.
                    long aSize = Common.GetImageSize(aImage1.Image, Common.GetImageFormat(aImage1.Image)) / 1024;
                    if (aSize > 500) {
                        Common.ShowMessage("圖片不可大過 500KB！", Message.MessageType.Error);
                        _Result = false;
                    }
                }
            }
            if (_Result) {
                // Two ranges overlap unless the new end is before the existing start or the new
                // start is after the existing end, with both ends inclusive. New
                // 2024/03/01–2024/03/31 against existing 2024/03/31–2024/04/30 therefore overlaps,
                // since neither condition holds. The first clash found is the one reported.
                if (this._FlatAutoID == -1) {
                    DataTable dt = Common.DBController.Fill(string.Format("select * from Flat where flat_flr_auto_id = {0} and flat_code = '{1}' and not ('{3}' < flat_startdate or '{2}' > flat_enddate)", this._FloorPlanAutoID, Common.ReplaceSqlQuote(this._Key)[0], this.aStartDate.Value.ToString("yyyy/MM/dd"), this.aEndDate.Value.ToString("yyyy/MM/dd")));
                    if (dt.Rows.Count > 0) {
                        string _Message = string.Format("{0} 在 {1} - {2} 期間已有租約！\r\n\r\n合約編號︰{3}\r\n\r\n租約期︰{4} - {5}",
                            _Key, aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd"),
                            dt.Rows[0]["flat_contract"], Convert.ToDateTime(dt.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd"), Convert.ToDateTime(dt.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                        Common.ShowMessage(_Message, Message.MessageType.Error);
                        _Result = false;
                    }
                } else {
                    // For an existing contract, its own row is excluded so it cannot clash with
                    // itself.
                    DataTable dt = Common.DBController.Fill(string.Format("select * from Flat where flat_flr_auto_id = {0} and flat_code = '{1}' and not ('{3}' < flat_startdate or '{2}' > flat_enddate) and _auto_id != {4}", this._FloorPlanAutoID, Common.ReplaceSqlQuote(this._Key)[0], this.aStartDate.Value.ToString("yyyy/MM/dd"), this.aEndDate.Value.ToString("yyyy/MM/dd"), _FlatAutoID));
                    if (dt.Rows.Count > 0) {
                        string _Message = string.Format("{0} 在 {1} - {2} 期間已有租約！\r\n\r\n合約編號︰{3}\r\n\r\n租約期︰{4} - {5}",
                            _Key, aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd"),
                            dt.Rows[0]["flat_contract"], Convert.ToDateTime(dt.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd"), Convert.ToDateTime(dt.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                        Common.ShowMessage(_Message, Message.MessageType.Error);
                        _Result = false;
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Rebuilds the expense rows of every extra-info item of this contract flagged fex_isexp =
        /// 1, reading the saved FlatExtraInfo rows. SaveData therefore calls it only after the
        /// extra tabs are saved. An item with a start date gets rows from SaveFloorPlanExpense; an
        /// item without one has its unpaid rows deleted.
        /// </summary>
        public static bool RegenerateExtraExpense(long pFlatAutoID, long pFloorPlanAutoID) {
            bool _Result = false;
            DataTable _ExtraInfo = Common.DBController.Fill(string.Format("select * from FlatExtraInfo where fex_flat_auto_id = {0} and fex_isexp=1", pFlatAutoID));
            foreach (DataRow _Extra in _ExtraInfo.Rows) {
                long ExtraAutoID = Convert.ToInt64(_Extra["_auto_id"]);
                decimal Price = Convert.ToDecimal(_Extra.GetValue("fex_price", 0));
                decimal amount = Convert.ToDecimal(_Extra.GetValue("fex_amount", 0));
                string amountunit = _Extra.GetValue("fex_unit", "").ToString();
                bool useenddate = Convert.ToInt16(_Extra.GetValue("fex_use_enddate", 0)) == 1;
                string remark = Common.GetExtraInfoName(_Extra, true);
                DateTime? aStartDate = null;
                DateTime? aEndDate = null;
                if (!_Extra.IsNull("fex_startdate"))
                    aStartDate = Convert.ToDateTime(_Extra["fex_startdate"]);
                if (!_Extra.IsNull("fex_enddate"))
                    aEndDate = Convert.ToDateTime(_Extra["fex_enddate"]);

                // A start date without an end date is treated as a range of one day.
                if (aStartDate.HasValue && !aEndDate.HasValue) {
                    aEndDate = aStartDate;
                }
                if (aStartDate.HasValue && aEndDate.HasValue) {
                    decimal pprice = Price;
                    // The unit 月 keeps the item's range and bills fex_price for each month from
                    // start to end. Any other unit collapses the range to the start date and bills
                    // fex_amount as a single row.
                    if (amountunit == "月") {

                    } else {
                        aEndDate = aStartDate;
                        pprice = amount;
                    }
                    // Always monthly with interval 1. useenddate becomes pFixedEndDate, which
                    // makes one row covering the whole range instead of monthly rows, and the item
                    // id ties the rows to the item for later deletes.
                    SaveFloorPlanExpense(pFlatAutoID, pFloorPlanAutoID, aStartDate.Value, aEndDate.Value, pprice, remark, PaidType.Monthly, 1, ContractExpenseType.ExtraInfo, ExtraAutoID, useenddate);
                } else {
                    DeleteFloorPlanExpense(pFlatAutoID, pFloorPlanAutoID, ContractExpenseType.ExtraInfo, ExtraAutoID);
                }
            }
            return _Result;
        }

        /// <summary>
        /// Deletes only unpaid rows (invoice id -1 or less) of one expense type for this contract
        /// and FloorPlan. A positive pExtraAutoID narrows the delete to that extra item. The
        /// delete's result is not reported.
        /// </summary>
        public static void DeleteFloorPlanExpense(long pFlatAutoID, long pFloorPlanAutoID, ContractExpenseType pContractExpenseType, long pExtraAutoID = -1) {
            string _ExtraFilter = "";
            if (pExtraAutoID > 0) _ExtraFilter = string.Format(" and flx_fex_auto_id = {0} ", pExtraAutoID);
            string _Query = string.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id <= -1 and flx_type = {2} {3}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType, _ExtraFilter);
            if (Common.DBController.ExecuteQuery(_Query)) {

            }
        }

        /// <summary>
        /// Replaces the unpaid rows of one expense type with rows generated from pStartDate to
        /// pEndDate, one per pInterval days, months or years. Rows whose invoice id is above -1 are
        /// kept, and a generated period that starts on the same date as a kept row is skipped.
        /// Monthly rent with use_rent_start_day = 1 goes to SaveFloorPlanExpenseByRentDay instead.
        /// With pFixedEndDate, a single row spans the whole range. Returns the last insert's
        /// result, which is false when nothing was inserted or the delete failed.
        /// </summary>
        public static bool SaveFloorPlanExpense(long pFlatAutoID, long pFloorPlanAutoID, DateTime pStartDate, DateTime pEndDate, decimal pPrice, string pRemark, PaidType pType, int pInterval = 1, ContractExpenseType pContractExpenseType = ContractExpenseType.Rent, long pExtraAutoID = -1, bool pFixedEndDate = false) {
            bool _Result = false;
            bool _UseProRent = Common.GetSetting<int>("use_rent_start_day", 0) == 1;
            bool _ShowProRentForm = Common.GetSetting<int>("show_proportion_rent", 0) == 1;
            // The rent-day path ignores pFixedEndDate and the proportion-rent prompt below.
            if (pContractExpenseType == ContractExpenseType.Rent && _UseProRent && pType == PaidType.Monthly) {
                return SaveFloorPlanExpenseByRentDay(pFlatAutoID, pFloorPlanAutoID, pStartDate, pEndDate, pPrice, pRemark, pType, pInterval, pContractExpenseType, pExtraAutoID);
            }
            string _ExtraFilter = "";
            if (pExtraAutoID > 0) _ExtraFilter = string.Format(" and flx_fex_auto_id = {0} ", pExtraAutoID);
            // The kept rows are read before the delete and sorted by start date, so Find can look
            // up a period by its start date.
            DataTable dt = Common.DBController.Fill(string.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id > -1 and flx_type = {2} {3}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType, _ExtraFilter));
            DataView dv = new DataView(dt);
            dv.Sort = "flx_datetime";
            long LastAutoID = -1;
            DateTime? LastEndDate = null;
            // Removes only unpaid rows of this type, and only those of this extra item when one is
            // given.
            string sql1 = string.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id <= -1 and flx_type = {2} {3}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType, _ExtraFilter);
            if (Common.DBController.ExecuteQuery(sql1)) {
                string sql = @"INSERT INTO [FloorPlanExpense]
                                               ([flx_flat_auto_id]
                                               ,[flx_flr_auto_id]
                                               ,[flx_datetime]
                                               ,[flx_enddatetime]
                                               ,[flx_price]
                                               ,[flx_inv_auto_id]
                                               ,[flx_type]
                                               ,[flx_remark]
                                                ,[flx_fex_auto_id])
                                         VALUES
                                               (@1
                                               ,@2
                                               ,@3
                                               ,@4
                                               ,@5
                                               ,@6
                                               ,@7
                                               ,@8
                                                ,@9)";
                DateTime aDate = pStartDate;
                // The first start's day of month anchors every later period, so a contract
                // starting on the 15th bills from the 15th to the 14th each month.
                int aCacheDay = aDate.Day;
                while (aDate <= pEndDate) {
                    int dvIndex = dv.Find(aDate.Date);
                    int aYear = aDate.Year;
                    int aMonth = aDate.Month;
                    DateTime aNextDate;
                    bool _AddOneDay = true;
                    if (pFixedEndDate) {
                        _AddOneDay = false;
                        aNextDate = pEndDate;
                    } else {
                        switch (pType) {
                            case PaidType.Daily:
                                aNextDate = aDate.AddDays(pInterval);
                                break;
                            case PaidType.Monthly:
                                // Month roll-over: with interval 1, 12 + 1 = 13 gives 1 + (13 %
                                // 13) = 1 and the year moves on, so December becomes January of
                                // the next year.
                                aMonth += pInterval;
                                if (aMonth > 12) {
                                    aMonth = 1 + (aMonth % 13);
                                    aYear++;
                                }
                                // The next period's start falls on the anchor day in the new
                                // month; Common.TryGetDate builds it from year, month and day.
                                aNextDate = Common.TryGetDate(aYear, aMonth, aCacheDay);
                                break;
                            case PaidType.Yearly:
                                aYear += pInterval;
                                aNextDate = Common.TryGetDate(aYear, aMonth, aCacheDay);
                                break;
                            default:
                                aNextDate = aDate.AddDays(pInterval);
                                break;
                        }
                    }
                    // A period ends the day before the next one starts. With a fixed end date, it
                    // ends on pEndDate itself.
                    DateTime aNextEndDate = _AddOneDay ? aNextDate.AddDays(-1) : aNextDate;
                    // When no kept row starts on this date, a new unpaid row with invoice id -1 is
                    // inserted. Trace, monthly from 2024-01-15 to 2024-04-10: Jan 15–Feb 14, Feb
                    // 15–Mar 14, Mar 15–Apr 14. The last row runs past the contract end because
                    // periods are not clipped here.
                    if (dvIndex <= -1) {
                        CommandInfo _Command = new CommandInfo(sql, CommandType.Text, true);
                        _Command.AddParameter("@1", DbType.Int64, pFlatAutoID);
                        _Command.AddParameter("@2", DbType.Int64, pFloorPlanAutoID);
                        _Command.AddParameter("@3", DbType.DateTime, aDate.Date);
                        if (_AddOneDay)
                            _Command.AddParameter("@4", DbType.DateTime, aNextDate.AddDays(-1));
                        else
                            _Command.AddParameter("@4", DbType.DateTime, aNextDate);
                        _Command.AddParameter("@5", DbType.Decimal, pPrice);
                        _Command.AddParameter("@6", DbType.Int64, -1);
                        _Command.AddParameter("@7", DbType.Int32, (int)pContractExpenseType);
                        _Command.AddParameter("@8", DbType.String, pRemark);
                        _Command.AddParameter("@9", DbType.Int64, pExtraAutoID);
                        _Result = Common.DBController.Execute(_Command);
                        // The id and end of the last inserted row feed the proportion-rent prompt
                        // below.
                        LastAutoID = _Command.ResultAutoID;
                        if (_AddOneDay) LastEndDate = aNextDate.AddDays(-1);
                        else LastEndDate = aNextDate;
                        // A failed insert stops the loop.
                        if (!_Result) break;
                    } else {
                        // When the last period matches a kept row, no proportion prompt is raised
                        // for it.
                        LastAutoID = -1;
                        LastEndDate = null;
                    }
                    // A fixed-end range produces exactly one row.
                    if (pFixedEndDate) {
                        break;
                    }
                    aDate = aNextEndDate.AddDays(1);
                }
            }
            // With show_proportion_rent on, when the last inserted rent or extra row ends on a
            // different day from pEndDate (Apr 14 against Apr 10 in the trace above),
            // ProportionRentForm opens for that row.
            if ((pContractExpenseType == ContractExpenseType.Rent || pContractExpenseType == ContractExpenseType.ExtraInfo) && _ShowProRentForm) {
                if (LastAutoID > 0 && LastEndDate.HasValue) {
                    if (LastEndDate.Value != pEndDate) {
                        ProportionRentForm.ShowForm(LastAutoID);
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Rent path for monthly payment with a configured rent start day. Periods and their
        /// amounts come from Period.GeneratePeriod, unpaid rows are replaced, and a period whose
        /// start date matches a kept row is skipped. Returns the last insert's result, or false
        /// when no insert ran.
        /// </summary>
        public static bool SaveFloorPlanExpenseByRentDay(long pFlatAutoID, long pFloorPlanAutoID, DateTime pStartDate, DateTime pEndDate, decimal pPrice, string pRemark, PaidType pType, int pInterval = 1, ContractExpenseType pContractExpenseType = ContractExpenseType.Rent, long pExtraAutoID = -1) {
            int _StartDay = Common.GetSetting<int>("rent_start_day", 1);
            // The start day is clamped to 1..28 because GeneratePeriod builds that day in every
            // month, and every month has at least 28 days.
            if (_StartDay <= 0) _StartDay = 1;
            if (_StartDay > 28) _StartDay = 28;
            bool _Result = false;
            string _ExtraFilter = "";
            if (pExtraAutoID > 0) _ExtraFilter = string.Format(" and flx_fex_auto_id = {0} ", pExtraAutoID);
            DataTable _Paid = Common.DBController.Fill(string.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id > -1 and flx_type = {2} {3}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType, _ExtraFilter));
            DataView dv = new DataView(_Paid);
            dv.Sort = "flx_datetime";
            string _DeleteQuery = string.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id <= -1 and flx_type = {2} {3}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType, _ExtraFilter);
            if (Common.DBController.ExecuteQuery(_DeleteQuery)) {
                string _InsertQuery = @"INSERT INTO [FloorPlanExpense]
                                               ([flx_flat_auto_id]
                                               ,[flx_flr_auto_id]
                                               ,[flx_datetime]
                                               ,[flx_enddatetime]
                                               ,[flx_price]
                                               ,[flx_inv_auto_id]
                                               ,[flx_type]
                                               ,[flx_remark]
                                                ,[flx_fex_auto_id])
                                         VALUES
                                               (@1
                                               ,@2
                                               ,@3
                                               ,@4
                                               ,@5
                                               ,@6
                                               ,@7
                                               ,@8
                                                ,@9)";
                
                var _Periods = Period.GeneratePeriod(pStartDate, pEndDate, _StartDay, pPrice);
                foreach (Period _Period in _Periods) {
                    // A kept row with the same start date means this period is already billed, so
                    // no row is added and its amount is not recalculated.
                    int _PaidIndex = dv.Find(_Period.StartDate.Date);
                    if (_PaidIndex <= -1) {
                        CommandInfo _Command = new CommandInfo(_InsertQuery, CommandType.Text, true);
                        _Command.AddParameter("@1", DbType.Int64, pFlatAutoID);
                        _Command.AddParameter("@2", DbType.Int64, pFloorPlanAutoID);
                        _Command.AddParameter("@3", DbType.DateTime, _Period.StartDate.Date);
                        _Command.AddParameter("@4", DbType.DateTime, _Period.EndDate.Date);
                        _Command.AddParameter("@5", DbType.Decimal, _Period.Amount);
                        _Command.AddParameter("@6", DbType.Int64, -1);
                        _Command.AddParameter("@7", DbType.Int32,  (int)pContractExpenseType);
                        _Command.AddParameter("@8", DbType.String, pRemark);
                        _Command.AddParameter("@9", DbType.Int64,  pExtraAutoID);
                        _Result = Common.DBController.Execute(_Command);
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Saves in this order: customer, contract number check, the Flat row, then deposit, rent
        /// and card expenses, extra tabs, address, extra-item expenses, image and files. A failure
        /// before the Flat write shows a message, returns false and writes no Flat row. After that
        /// point only the Flat write decides the result. On success the id, new or existing, is
        /// returned through pFlatAutoID.
        /// </summary>
        public bool SaveData(string pKey, ref long pFlatAutoID) {
            string sqlString = "";
            long aBuildingAutoID = -1;
            long aFloorPlanAutoID = -1;
            bool _UseProPrice = Common.GetSetting("exp_use_proprice", "0") == "1";
            // A new contract inserts all 51 columns. An update sets the same list except
            // flat_base_auto_id and flat_type (@37 and @38), which keep their stored values.
            if (_FlatAutoID == -1) {
                sqlString = @"INSERT INTO [Flat]
                           ([flat_blg_auto_id]
                           ,[flat_code]
                           ,[flat_contract]
                           ,[flat_floor]
                           ,[flat_block]
                           ,[flat_number]
                           ,[flat_copy]
                           ,[flat_size1]
                           ,[flat_size2]
                           ,[flat_width]
                           ,[flat_lenght]
                           ,[flat_cus_auto_id]
                           ,[flat_company]
                           ,[flat_lst_auto_id]
                           ,[flat_startdate]
                           ,[flat_enddate]
                           ,[flat_balance]
                           ,[flat_autopay]
                           ,[flat_account]
                           ,[flat_maxlimit]
                           ,[flat_remark]
                           ,[flat_rental_size1]
                           ,[flat_manage_size1]
                           ,[flat_rental_size2]
                           ,[flat_manage_size2]
                           ,[flat_rental_price]
                           ,[flat_manage_price]
                           ,[flat_electric_price]
                           ,[flat_water_price]
                           ,[flat_lastupdate]
                           ,[flat_usr_auto_id]
                           ,[flat_timestamp]
                            ,[flat_years]
                            ,[flat_increase]
                            ,[flat_enabled]
                            ,[flat_own_auto_id]
                            ,[flat_base_auto_id]
                            ,[flat_type]
                            ,[flat_fulladdress]
                            ,[flat_register_date]
                            ,[flat_audit_date]
                            ,[flat_mortgage_done]
                            ,[flat_paidtype]
                            ,[flat_flr_auto_id]
                            ,[flat_inv_auto_id]
                            ,[flat_deposit_auto_id]
                            ,[flat_date]
                            ,[flat_ref]
                            ,[flat_cot_auto_id]
                            ,[flat_source_auto_id]
                            ,[flat_area])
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
                           ,@20
                           ,@21
                           ,@22
                           ,@23
                           ,@24
                           ,@25
                           ,@26
                           ,@27
                           ,@28
                           ,@29
                           ,@30
                           ,@31
                           ,@32
                            ,@33
                            ,@34
                            ,@35
                            ,@36
                            ,@37
                            ,@38
                            ,@39
                            ,@40
                            ,@41
                            ,@42
                            ,@43
                            ,@44
                            ,@45
                            ,@46
                            ,@47
                            ,@48
                            ,@49
                            ,@50
                            ,@51)";
            } else {
                sqlString = @"UPDATE [Flat]
                           SET [flat_blg_auto_id] = @1
                              ,[flat_code] = @2
                              ,[flat_contract] = @3
                              ,[flat_floor] = @4
                              ,[flat_block] = @5
                              ,[flat_number] = @6
                              ,[flat_copy] = @7
                              ,[flat_size1] = @8
                              ,[flat_size2] = @9
                              ,[flat_width] = @10
                              ,[flat_lenght] = @11
                              ,[flat_cus_auto_id] = @12
                              ,[flat_company] = @13
                              ,[flat_lst_auto_id] = @14
                              ,[flat_startdate] = @15
                              ,[flat_enddate] = @16
                              ,[flat_balance] = @17
                              ,[flat_autopay] = @18
                              ,[flat_account] = @19
                              ,[flat_maxlimit] = @20
                              ,[flat_remark] = @21
                              ,[flat_rental_size1] = @22
                              ,[flat_manage_size1] = @23
                              ,[flat_rental_size2] = @24
                              ,[flat_manage_size2] = @25
                              ,[flat_rental_price] = @26
                              ,[flat_manage_price] = @27
                              ,[flat_electric_price] = @28
                              ,[flat_water_price] = @29
                              ,[flat_lastupdate] = @30
                              ,[flat_usr_auto_id] = @31
                              ,[flat_timestamp] = @32
                                ,[flat_years] = @33
                                ,[flat_increase] = @34
                                ,[flat_enabled] = @35
                                ,[flat_own_auto_id] = @36
                                ,[flat_fulladdress] = @39
                                ,[flat_register_date] = @40
                                ,[flat_audit_date] = @41
                                ,[flat_mortgage_done] = @42
                                ,[flat_paidtype] = @43
                                ,[flat_flr_auto_id] = @44
                                ,[flat_inv_auto_id] = @45
                                ,[flat_deposit_auto_id] = @46
                                ,[flat_date] = @47
                                ,[flat_ref] = @48
                                ,[flat_cot_auto_id] = @49
                                ,[flat_source_auto_id] = @50
                                ,[flat_area] = @51
                            WHERE _auto_id = @0";
            }
            // The id passed to SaveCustomer is the searched customer if there is one, otherwise -1
            // for a new contract, otherwise the contract's stored customer. The id SaveCustomer
            // returns is what the Flat row stores.
            long aFlatCustomerAutoID = -1;
            if (this._SelectedCustomerAutoID > -1) {
                aFlatCustomerAutoID = SaveCustomer(this._SelectedCustomerAutoID);
            } else if (this._FlatAutoID == -1) {
                aFlatCustomerAutoID = SaveCustomer(-1);
            } else {
                aFlatCustomerAutoID = SaveCustomer(Convert.ToInt64(CurrentDataRow["flat_cus_auto_id"]));
            }
            // -1 means the customer tab did not save, so nothing else is written.
            if (aFlatCustomerAutoID == -1) {
                Common.ShowMessage("請選擇客戶資料！", Message.MessageType.Error);
                return false;
            }
            // Contract number: with custom codes, a blank number on a new contract is generated.
            // Otherwise a new contract always gets a fresh number from the contract date and start
            // date, replacing whatever was shown.
            if (UseContractCustomCode) {
                if (_FlatAutoID == -1 && string.IsNullOrEmpty(aContract.Text))
                    aContract.Text = Common.GetContractCode(false, false, aDate.Value, aStartDate.Value.Date);
            } else {
                if (_FlatAutoID == -1)
                    aContract.Text = Common.GetContractCode(false, false, aDate.Value, aStartDate.Value.Date);
            }
            // The number must be unique in flat_contract, ignoring this contract's own row; an
            // empty number is refused.
            if (!string.IsNullOrEmpty(aContract.Text)) {
                string _Code = aContract.Text;
                bool _Duplciate = Common.CheckDuplicateCode("Flat", "flat_contract", _Code, _FlatAutoID);
                if (_Duplciate) {
                    Common.ShowMessage(string.Format("編號 {0} 已存在！請在系統設定內設定相關編號。", _Code), Message.MessageType.Error);
                    return false;
                }
            } else {
                Common.ShowMessage("請輸入租約號碼！", Message.MessageType.Error);
                return false;
            }
            // Stays -1 when no paid type is selected; IsValid normally prevents that case.
            int aPaidType = -1;
            if (this.aPaidType.SelectedValue != null) {
                aPaidType = Convert.ToInt32(this.aPaidType.SelectedValue);
            }
            // The third argument is true only for inserts, which is the only case where
            // ResultAutoID is read below.
            CommandInfo _Command = new CommandInfo(sqlString, CommandType.Text, _FlatAutoID == -1);
            _Command.AddParameter("@0", DbType.Int64, this._FlatAutoID);
            _Command.AddParameter("@1", DbType.Int64, aBuildingAutoID);
            _Command.AddParameter("@2", DbType.String, pKey);
            _Command.AddParameter("@3", DbType.String, this.aContract.Text);
            // Columns with no field on this form receive fixed values: empty strings, zeros, ones
            // and -1 ids.
            _Command.AddParameter("@4", DbType.String, "");
            _Command.AddParameter("@5", DbType.String, "");
            _Command.AddParameter("@6", DbType.String, "");
            _Command.AddParameter("@7", DbType.Decimal, 0);
            _Command.AddParameter("@8", DbType.Decimal, 0);
            _Command.AddParameter("@9", DbType.Decimal, 0);
            _Command.AddParameter("@10", DbType.Decimal, 0);
            _Command.AddParameter("@11", DbType.Decimal, 0);
            _Command.AddParameter("@12", DbType.Int64, aFlatCustomerAutoID);
            _Command.AddParameter("@13", DbType.String, "");
            _Command.AddParameter("@14", DbType.Int64, -1);
            _Command.AddParameter("@15", DbType.DateTime, this.aStartDate.Value.Date);
            _Command.AddParameter("@16", DbType.DateTime, this.aEndDate.Value.Date);
            _Command.AddParameter("@17", DbType.Decimal, 0);
            _Command.AddParameter("@18", DbType.Int32, 0);
            _Command.AddParameter("@19", DbType.String, "");
            _Command.AddParameter("@20", DbType.Decimal, 0);
            _Command.AddParameter("@21", DbType.String, this.aRemark.Text);
            _Command.AddParameter("@22", DbType.Decimal, this.aRent.GetValue());
            _Command.AddParameter("@23", DbType.Decimal, this.aDeposit.GetValue());
            _Command.AddParameter("@24", DbType.Decimal, 0);
            _Command.AddParameter("@25", DbType.Decimal, 0);
            _Command.AddParameter("@26", DbType.Decimal, 0);
            _Command.AddParameter("@27", DbType.Decimal, 0);
            _Command.AddParameter("@28", DbType.Decimal, 0);
            _Command.AddParameter("@29", DbType.Decimal, 0);
            // The last-update and timestamp columns both take the database clock, which is read
            // twice.
            _Command.AddParameter("@30", DbType.DateTime, Common.DBController.GetSystemDateTime());
            _Command.AddParameter("@31", DbType.Int64, Common.LoginUser.ID);
            _Command.AddParameter("@32", DbType.DateTime, Common.DBController.GetSystemDateTime());
            _Command.AddParameter("@33", DbType.Decimal, 1);
            _Command.AddParameter("@34", DbType.Decimal, 1);
            _Command.AddParameter("@35", DbType.Int32, 1);
            _Command.AddParameter("@36", DbType.Int64, -1);
            _Command.AddParameter("@37", DbType.Int64, -1);
            _Command.AddParameter("@38", DbType.Int32, 1);
            _Command.AddParameter("@39", DbType.String, "");
            _Command.AddParameter("@40", DbType.DateTime, DBNull.Value);
            _Command.AddParameter("@41", DbType.DateTime, DBNull.Value);
            _Command.AddParameter("@42", DbType.Int32, 0);
            _Command.AddParameter("@43", DbType.Int32, aPaidType);
            _Command.AddParameter("@44", DbType.Int64, this._FloorPlanAutoID);
            _Command.AddParameter("@45", DbType.Int64, aFloorPlanAutoID);
            _Command.AddParameter("@46", DbType.Int64, aBuildingAutoID);
            _Command.AddParameter("@47", DbType.DateTime, this.aDate.Value.Date);
            _Command.AddParameter("@48", DbType.String, this.aRef.Text);
            // The blank -1 row of the type list saves as -1.
            long aContractTypeAutoID = Common.GetComboID(aContractType, -1);
            _Command.AddParameter("@49", DbType.Int64, aContractTypeAutoID);
            _Command.AddParameter("@50", DbType.Int64, aSource.GetValue(-1));
            _Command.AddParameter("@51", DbType.String, aArea.Text);
            // The Flat write must succeed before any expense, extra, address, image or file data
            // is written for the contract.
            bool _Result = Common.DBController.Execute(_Command);
            if (_Result) {
                // A new row's id comes from the insert, so later expense and file saves attach to
                // it, and a second save in the same editor updates instead of inserting.
                if (_FlatAutoID == -1) _FlatAutoID = _Command.ResultAutoID;
                // When one of these settings is "1", that expense type is not generated and its
                // unpaid rows are deleted instead.
                bool _IgnoreRent = Common.GetSetting("exp_no_rent", "0") == "1";
                bool _IgnoreDeposit = Common.GetSetting("exp_no_deposit", "0") == "1";
                bool _IgnoreCard = Common.GetSetting("exp_no_card", "0") == "1";
                // The deposit is one charge on the start date: start and end are both the start
                // date, so a single row is made.
                if (this.aDeposit.GetValue() != 0 && _IgnoreDeposit == false) {
                    SaveFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, aStartDate.Value.Date, aStartDate.Value.Date, aDeposit.GetValue(), aRemark.Text, (PaidType)aPaidType, 1, ContractExpenseType.Deposit);
                } else {
                    DeleteFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, ContractExpenseType.Deposit);
                }
                if (this.aRent.GetValue() != 0 && _IgnoreRent == false) {
                    decimal _Price = aRent.GetValue();
                    // With exp_use_proprice on, a non-zero proprice item replaces the typed rent
                    // as the billed price. The Flat row still stores the typed rent.
                    if (_UseProPrice) {
                        FloorPlanContractExtraItem proitem = aExtraInfo.GetItem("proprice");
                        if (proitem.Price != 0) _Price = proitem.Price;
                    }
                    SaveFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, aStartDate.Value.Date, aEndDate.Value.Date, _Price, aRemark.Text, (PaidType)aPaidType, 1, ContractExpenseType.Rent);
                } else {
                    DeleteFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, ContractExpenseType.Rent);
                }
                // Smart-card charge: the total comes from the cardprice item, and the remark lists
                // price, quantity and the non-empty card numbers. Price 50, quantity 2 and cards
                // A1 and B2 give "$50 x 2 張 (A1, B2)".
                FloorPlanContractExtraItem cardprice = aExtraInfo.GetItem("cardprice");
                FloorPlanContractExtraItem card1 = aExtraInfo.GetItem("card1");
                FloorPlanContractExtraItem card2 = aExtraInfo.GetItem("card2");
                List<string> _Cards = new List<string>();
                if (!string.IsNullOrEmpty(card1.Remark)) _Cards.Add(card1.Remark);
                if (!string.IsNullOrEmpty(card2.Remark)) _Cards.Add(card2.Remark);
                decimal aCardAmount = cardprice.Total;
                string cardremark = $"${cardprice.Price} x {cardprice.Qty} 張 ({string.Join(", ", _Cards)})";
                if (aCardAmount != 0 && _IgnoreCard == false) {
                    SaveFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, aStartDate.Value.Date, aStartDate.Value.Date, aCardAmount, cardremark, (PaidType)aPaidType, 1, ContractExpenseType.Card);
                } else {
                    DeleteFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, ContractExpenseType.Card);
                }
                // The extra tabs are written before RegenerateExtraExpense because it reads
                // FlatExtraInfo from the database.
                aExtraInfo.SaveData(_FlatAutoID);
                aExtraGridDisplay.SaveData(_FlatAutoID);
                aExtraGridExp.SaveData(_FlatAutoID);

                this.SaveFlatAddress(_FlatAutoID);
                RegenerateExtraExpense(_FlatAutoID, _FloorPlanAutoID);
                // Items removed in the two grids lose their rows that are not yet invoiced
                // (invoice id 0 or less).
                RemoveFloorPlanExtraExpense(_FlatAutoID, _FloorPlanAutoID, aExtraGridDisplay.RemoveList);
                RemoveFloorPlanExtraExpense(_FlatAutoID, _FloorPlanAutoID, aExtraGridExp.RemoveList);
                // Image and files are saved last, keyed by the contract id.
                Common.SaveFlatImage(_FlatAutoID, aImage1.Image, 1);
                SaveFlatFile(_FlatAutoID);
                pFlatAutoID = _FlatAutoID;
            }
            return _Result;
        }

        /// <summary>
        /// For each listed extra item, deletes the contract's expense rows that are not yet
        /// invoiced (invoice id 0 or less). List ids of 0 or below are skipped. Returns the last
        /// delete's result, or false for an empty list.
        /// </summary>
        private bool RemoveFloorPlanExtraExpense(long pFlatAutoID, long pFloorPlanAutoID, List<long> pExtraList) {
            bool _Result = false;
            pExtraList.ForEach((_AutoID) => {
                if (_AutoID > 0) {
                    string _Query = string.Format(
                        @"delete from FloorPlanExpense 
                                            where flx_flat_auto_id = {0} 
                                            and flx_fex_auto_id = {1} 
                                            and flx_inv_auto_id <= 0", pFlatAutoID, _AutoID);
                    _Result = Common.DBController.ExecuteQuery(_Query);
                }
            });
            return _Result;
        }

        /// <summary>
        /// With custom address ticked, updates the contract's FlatAddress row or inserts one. With
        /// it unticked, deletes any such row, so LoadData falls back to the FloorPlan address.
        /// </summary>
        private bool SaveFlatAddress(long pFlatAutoID) {
            bool _Result = false;
            string _Sql = "";
            long _AutoID = -1;
            if (aCustomAddress.Checked) {
                string sql1 = string.Format(@"select FlatAddress.*, Building.blg_name
                                            , Building._auto_id as blg_auto_id
                                            from FlatAddress
                                            inner join Flat on Flat._auto_id = FlatAddress.add_flat_auto_id
                                            inner join Building on Building._auto_id = FlatAddress.add_blg_auto_id
                                            where Flat._auto_id = {0}
                                            ", pFlatAutoID);
                DataTable dtAdd = Common.DBController.Fill(sql1);
                if (dtAdd.Rows.Count > 0) {
                    _AutoID = Convert.ToInt64(dtAdd.Rows[0]["_auto_id"]);
                    _Sql = @"UPDATE [FlatAddress]
                               SET
                                  [add_blg_auto_id] = @2
                                  ,[add_caption] = @3
                                  ,[add_address] = @4
                                  ,[add_address2] = @5
                                  ,[add_floor] = @6
                                  ,[add_block] = @7
                             WHERE _auto_id = @0";
                } else {
                    _Sql = @"INSERT INTO [FlatAddress]
                                   ([add_flat_auto_id]
                                   ,[add_blg_auto_id]
                                   ,[add_caption]
                                   ,[add_address]
                                   ,[add_address2]
                                   ,[add_floor]
                                   ,[add_block])
                             VALUES
                                   (@1
                                   ,@2
                                   ,@3
                                   ,@4
                                   ,@5
                                   ,@6
                                   ,@7)";
                }
                // All parameters are bound in both cases: @0 is used only by the update and @1
                // only by the insert.
                CommandInfo _Command = new CommandInfo(_Sql, CommandType.Text, dtAdd.Rows.Count <= 0);
                _Command.AddParameter("@0", DbType.Int64, _AutoID);
                _Command.AddParameter("@1", DbType.Int64, pFlatAutoID);
                _Command.AddParameter("@2", DbType.Int64, Convert.ToInt64(aBuildingList.SelectedValue));
                _Command.AddParameter("@3", DbType.String, aName.Text);
                _Command.AddParameter("@4", DbType.String, aFlatAddress.Text);
                _Command.AddParameter("@5", DbType.String, aFlatAddress2.Text);
                _Command.AddParameter("@6", DbType.String, aFloor.Text);
                _Command.AddParameter("@7", DbType.String, aBlock.Text);
                _Result = Common.DBController.Execute(_Command);
            } else {
                _Result = Common.DBController.ExecuteQuery(string.Format("delete from FlatAddress where add_flat_auto_id = {0}", pFlatAutoID));
            }
            return _Result;
        }

        /// <summary>
        /// Saves whatever the customer tab holds and returns the id that CustomerEdit.SaveData left
        /// in its ref argument, which starts at -1. A pending web registration is passed to
        /// WebCustomer.SaveCustomer with the saved id, and the registration id is then reset to -1
        /// in every case.
        /// </summary>
        private long SaveCustomer(long pCustomerID) {
            long _CustomerID = -1;
            if (aCustomer.SaveData(ref _CustomerID)) {
                if (aCustomer.WebCustomerAutoID > 0) {
                    WebCustomer.SaveCustomer(aCustomer.WebCustomerAutoID, _CustomerID);
                }
            }
            aCustomer.WebCustomerAutoID = -1;
            return _CustomerID;
        }

        /// <summary>
        /// Lets the user pick a customer from a list. The pick is remembered for SaveData and shown
        /// read-only.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e) {
            DataRow dr = CustomerEdit.OnShowListing("選擇客戶", true);
            if (dr != null) {
                _SelectedCustomerAutoID = Convert.ToInt64(dr["_auto_id"]);
                LoadCustomer(_SelectedCustomerAutoID);
            }
        }

        private void aClearCustomer_Click(object sender, EventArgs e) {
            _SelectedCustomerAutoID = -1;
            ClearCustomer();
        }

        /// <summary>
        /// Turns the loaded contract into the next one: today as the contract date, id -1 so
        /// SaveData inserts, a period starting the day after the old end and lasting one paid-type
        /// interval, and a fresh or blank contract number. Trace, monthly with old end 2024-03-31:
        /// start 2024-04-01, target May 1, end 2024-04-30. Customer, rent and the other fields are
        /// kept.
        /// </summary>
        public void Clone() {
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            // Setting the date fires RefreshCode while _FlatAutoID still holds the old id, so
            // nothing changes yet; the number is set explicitly at the end.
            this.aDate.Value = _Today;
            this._FlatAutoID = -1;
            FlatCanvas.ExpiryInfo _ExpiryInfo = FlatCanvas.CheckExpiryInfo(null, _Today, ExpiryScope.Contract);
            this.aCodeCaption.Text = this._Key + " [複製續約]"; this.aCodeCaption.ForeColor = _ExpiryInfo.ForeColor;
            this.aCodeCaption.BackColor = _ExpiryInfo.BackColor;
            PaidType _PaidType = PaidType.Monthly;
            if (aPaidType.SelectedValue != null) {
                _PaidType = (PaidType)Convert.ToInt32(aPaidType.SelectedValue);
            }
            DateTime _EndDate = aEndDate.Value.Date;
            DateTime _NextEndDate = aEndDate.Value.Date.AddDays(1);
            int _Interval = 1;
            int _Year = _NextEndDate.Year;
            int _Month = _NextEndDate.Month;
            int aCacheDay = _NextEndDate.Day;
            // True when the day after the old end equals the number of days in the old end's
            // month. In that case the monthly and yearly cases use the last day of the target
            // month.
            bool _EndOfMonth = aCacheDay == DateTime.DaysInMonth(_EndDate.Year, _EndDate.Month);
            DateTime _NewEndDate;
            switch (_PaidType) {
                case PaidType.Daily:
                    _NewEndDate = _NextEndDate.AddDays(_Interval);
                    break;
                case PaidType.Monthly:
                    _Month += _Interval;
                    // Same December roll-over as in SaveFloorPlanExpense: month 13 becomes 1 + (13
                    // % 13) = 1 of the next year.
                    if (_Month > 12) {
                        _Month = 1 + (_Month % 13);
                        _Year++;
                    }
                    if (_EndOfMonth) {
                        aCacheDay = DateTime.DaysInMonth(_Year, _Month);
                    }
                    _NewEndDate = Common.TryGetDate(_Year, _Month, aCacheDay);
                    break;
                case PaidType.Yearly:
                    _Year += _Interval;
                    if (_EndOfMonth) {
                        aCacheDay = DateTime.DaysInMonth(_Year, _Month);
                    }
                    _NewEndDate = Common.TryGetDate(_Year, _Month, aCacheDay);
                    break;
                default:
                    _NewEndDate = _NextEndDate.AddDays(_Interval);
                    break;
            }
            // The start change fires RefreshCode, which now sees id -1.
            this.aStartDate.Value = _NextEndDate;
            this.aEndDate.Value = _NewEndDate.AddDays(-1);
            if (UseContractCustomCode) {
                this.aContract.Text = "";
            } else {
                aContract.Text = Common.GetContractCode(true, false, aDate.Value, aStartDate.Value.Date);
            }
            // The extra grids prepare their items for the new contract.
            aExtraGridDisplay.Clone();
            aExtraGridExp.Clone();
        }

        /// <summary>
        /// Shows a modal picker of contracts of pType and returns the clicked row, or null when the
        /// picker is closed. Flat searches use the unit panel and Car searches use the car panel.
        /// Each search reloads the grid through ReloadDataRequest, which builds the conditions and
        /// runs the query again.
        /// </summary>
        public static DataRow OnShowSearchListing(string pCode, string pContract, EventType pType) {
            DataRow _Result = null;
            FlatSearchPanel _Search = new FlatSearchPanel();
            _Search.LoadOwner(pType);
            FlatCarSearchPanel _SearchCar = new FlatCarSearchPanel();
            _SearchCar.LoadOwner(pType);
            _Search.Status = "1";
            // The code and contract passed in preset the search filters.
            _Search.Code = pCode;
            _Search.Contract = pContract;
            _SearchCar.Code = pCode;
            _Search.ShowCustomerPanel();
            memdb.controls.grid _Grid = new memdb.controls.grid();
            _Search.OnSearch += (sender2, e2) => {
                _Grid.ReloadData();
            };
            _SearchCar.OnSearch += (sender2, e2) => {
                _Grid.ReloadData();
            };
            // Every filter is an and-condition. Code and contract match by prefix, customer fields
            // match anywhere in the text, and text values go through Common.ReplaceSqlQuote.
            _Grid.ReloadDataRequest += (sender2, e2) => {
                string sWhere = "";
                List<string> where = new List<string>();
                where.Add(string.Format(" Flat.flat_type = {0}", (int)pType));
                if (pType == EventType.Flat) {
                    if (_Search.AreaAutoID != -1)
                        where.Add(string.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!string.IsNullOrEmpty(_Search.Floor))
                        where.Add(string.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!string.IsNullOrEmpty(_Search.Block))
                        where.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!string.IsNullOrEmpty(_Search.Number))
                        where.Add(string.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    if (!string.IsNullOrEmpty(_Search.Code))
                        where.Add(string.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!string.IsNullOrEmpty(_Search.Contract))
                        where.Add(string.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                    if (_Search.OwnerAutoID != -1)
                        where.Add(string.Format(" FloorPlan.flr_own_auto_id = '{0}' ", _Search.OwnerAutoID));
                    if (!string.IsNullOrEmpty(_Search.CustomerName))
                        where.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                    if (!string.IsNullOrEmpty(_Search.CustomerTel))
                        where.Add(string.Format(" cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerTel)));
                    if (!string.IsNullOrEmpty(_Search.CustomerEmail))
                        where.Add(string.Format(" cus_email like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerEmail)));
                } else if (pType == EventType.Car) {
                    if (!string.IsNullOrEmpty(_SearchCar.Code))
                        where.Add(string.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_SearchCar.Code)));
                    if (_SearchCar.OwnerAutoID != -1)
                        where.Add(string.Format(" Flat.flat_own_auto_id = '{0}' ", _SearchCar.OwnerAutoID));
                }
                if (where.Count > 0) {
                    sWhere = " where " + string.Join(" and ", where.ToArray());
                }
                string aSql = @"select Flat.*, Building.blg_name, Building.blg_address, Listings.lst_name
                                                                , Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from [Flat]
                                                                inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                                left join Listings on Flat.flat_lst_auto_id = Listings._auto_id
                                                                left join Building on FloorPlan.flr_blg_auto_id = Building._auto_id
                                                                left join Owner on FloorPlan.flr_own_auto_id = Owner._auto_id
                                                                " + sWhere
                                                                + @"
                                                                order by flat_code desc";
                DataTable dt = Common.DBController.Fill(aSql);
                DataView dv = new DataView(dt);
                _Grid.SetDataTable(dv);
            };
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            if (pType == EventType.Flat) {
                _Grid.AddColumn("編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("日期", "flat_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約開始", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約結束", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("客戶名稱", "cus_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("大廈", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("業主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
            } else if (pType == EventType.Car) {
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("車主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft);
            }
            _Grid.EndAddColumn();
            // Clicking a row sets the hosting form's DialogResult to OK, which closes the modal
            // form; the row is read back after ShowDialog.
            _Grid.DataRowClicked += (sender2, e2) => {
                if (_Grid.GetDataRow() != null) {
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            };
            _Search.ClearData();
            _SearchCar.ClearData();
            using (memdb.controls.editform _ListForm = new memdb.controls.editform()) {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = "租約列表";
                _ListForm.HideButtonPanel();
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true,
                    (sender2, e2) => {
                        _ListForm.Close();
                    }
                    , null);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                if (pType == EventType.Flat) _ListForm.AddSearch(_Search);
                else if (pType == EventType.Car) _ListForm.AddSearch(_SearchCar);
                if (_ListForm.ShowDialog() == DialogResult.OK) {
                    _Result = _Grid.GetDataRow();
                }
            }
            return _Result;
        }

        /// <summary>
        /// Fills the bottom list with every contract of unit code pCode except pAutoID, newest
        /// start first. Each entry shows contract number, type, customer, period and paid/total
        /// expense counts. Two grouped queries count all expense rows and invoiced rows (invoice id
        /// above 0) per contract. With no entries, a placeholder row is added and the view button
        /// hidden.
        /// </summary>
        public void LoadContractList(string pCode, long pAutoID = -1) {
            DataTable dtBefore = Common.DBController.Fill(string.Format(@"select Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract
                                                                                , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
                                                                                , isnull(count(FloorPlanExpense._auto_id),0) as total
                                                                                from Flat
                                                                                left join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
                                                                                left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
	                                                                            where Flat.flat_code = '{0}'
                                                                                group by Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract, ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
                                                                                order by Flat._auto_id, Flat.flat_code, Flat.flat_startdate desc, Flat.flat_enddate, flat_contract, ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
	                                                                            ", Common.ReplaceSqlQuote(pCode)));
            dtBefore.Columns["total"].DefaultValue = 0;
            // The invoice condition in the where clause drops contracts with no invoiced rows from
            // this second result.
            DataTable dtPaid = Common.DBController.Fill(string.Format(@"select Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract
                                                                                , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
                                                                                , isnull(count(FloorPlanExpense._auto_id),0) as paid
                                                                                from Flat
                                                                                left join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
                                                                                left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
	                                                                            where Flat.flat_code = '{0}' and flx_inv_auto_id > 0
                                                                                group by Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract, ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
                                                                                order by Flat._auto_id, Flat.flat_code, Flat.flat_startdate desc, Flat.flat_enddate, flat_contract, ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor, Customer.cus_name, Customer.cus_tel
	                                                                            ", Common.ReplaceSqlQuote(pCode)));
            dtPaid.Columns["paid"].DefaultValue = 0;
            // The primary key lets Merge match each paid-count row to the contract row with the
            // same id and bring its paid column across.
            dtBefore.Constraints.Add("_auto_id", dtBefore.Columns["_auto_id"], true);
            dtBefore.Merge(dtPaid);
            dtBefore.Columns.Add("display", typeof(string));
            foreach (DataRow dr in dtBefore.Rows) {
                // A display such as "C001 (Type) - Cust (555) - 2024/01/01 - 2024/12/31 (3/12)"
                // means 3 of the contract's 12 expense rows are invoiced.
                dr["display"] = $"{dr["flat_contract"].ToString() + (string.IsNullOrEmpty(dr["cot_name"].ToString()) ? "" : " (" + dr["cot_name"].ToString() + ")")} - {dr["cus_name"].ToString() + " (" + dr["cus_tel"].ToString() + ")"} - {Convert.ToDateTime(dr["flat_startdate"]).ToString("yyyy/MM/dd")} - {Convert.ToDateTime(dr["flat_enddate"]).ToString("yyyy/MM/dd")} ({dr["paid"]:n0}/{dr["total"]:n0})";
            }
            DataView dv = new DataView(dtBefore);
            dv.Sort = "flat_startdate desc";
            // The open contract is filtered out so the list offers only the others.
            if (pAutoID > 0) {
                dv.RowFilter = "_auto_id <> " + pAutoID.ToString();
            }
            aContactList.DataSource = dv;
            aContactList.DisplayMember = "display";
            aContactList.ValueMember = "_auto_id";
            // The placeholder row has id -1, which passes the filter above, and it appears through
            // the live view once it is added to the table.
            if (!(dv.Count > 0)) {
                DataRow dr = dtBefore.NewRow();
                dr["_auto_id"] = -1;
                dr["flat_code"] = "";
                dr["flat_startdate"] = DateTime.Today;
                dr["flat_enddate"] = DateTime.Today;
                dr["flat_contract"] = "";
                dr["cot_name"] = "";
                dr["cot_forecolor"] = DBNull.Value;
                dr["cot_backcolor"] = DBNull.Value;
                dr["cus_name"] = "";
                dr["cus_tel"] = "";
                dr["display"] = $"[沒有其他租約]";
                dr["total"] = 0;
                dr["paid"] = 0;
                dtBefore.Rows.Add(dr);
                aLoadContract.Visible = false;
            }
        }

        /// <summary>
        /// Contract management window: a searchable grid of contracts of pType, with buttons to
        /// edit, take payment, print, print notices, stop and cancel. The grid runs its query again
        /// on each search. A row click opens the editor when the user holds contract-edit, and the
        /// grid reloads after a save.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType) {
            DateTime _CurrentDate = Common.DBController.GetSystemDateTime().Date;
            InvoiceSearchPanel _Search = new InvoiceSearchPanel();
            _Search.LoadOwner(pType);
            _Search.AddAllDate();
            if (pType == EventType.Car) _Search.ShowCarGroup();
            _Search.HideReceiptCode(true);
            _Search.ShowCustomerGroup(true);
            memdb.controls.grid _Grid = new memdb.controls.grid();
            _Search.OnSearch += (sender2, e2) => {
                _Grid.ReloadData();
            };
            _Grid.ReloadDataRequest += (sender2, e2) => {
                string sWhere = "";
                List<string> where = new List<string>();
                where.Add(string.Format(" Flat.flat_type = {0}", (int)pType));
                if (pType == EventType.Flat) {
                    if (_Search.AreaAutoID != -1)
                        where.Add(string.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!string.IsNullOrEmpty(_Search.Floor))
                        where.Add(string.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!string.IsNullOrEmpty(_Search.Block))
                        where.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!string.IsNullOrEmpty(_Search.Number))
                        where.Add(string.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    if (!string.IsNullOrEmpty(_Search.Code))
                        where.Add(string.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!string.IsNullOrEmpty(_Search.Contract))
                        where.Add(string.Format(" Flat.flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                    if (!string.IsNullOrEmpty(_Search.RefNo))
                        where.Add(string.Format(" Flat.flat_ref like '%{0}%' ", Common.ReplaceSqlQuote(_Search.RefNo)));
                    if (_Search.SourceAutoID > -1)
                        where.Add(string.Format(" Flat.flat_source_auto_id = {0} ", _Search.SourceAutoID));
                    if (!string.IsNullOrEmpty(_Search.CustomerName))
                        where.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                    if (!string.IsNullOrEmpty(_Search.CustomerTel))
                        where.Add(string.Format(" cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerTel)));
                    if (!string.IsNullOrEmpty(_Search.CustomerEmail))
                        where.Add(string.Format(" cus_email like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerEmail)));
                } else if (pType == EventType.Car) {
                    if (!string.IsNullOrEmpty(_Search.Code3))
                        where.Add(string.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code3)));
                    if (_Search.OwnerAutoID3 != -1)
                        where.Add(string.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID3));
                }
                // Close status 1 keeps contracts ending today or later, 2 keeps those already
                // ended, and any other value keeps both.
                if (_Search.CloseStatusType == 1) {
                    where.Add($" flat_enddate >= '{_CurrentDate.ToString("yyyy-MM-dd")}' ");
                } else if (_Search.CloseStatusType == 2) {
                    where.Add($" flat_enddate < '{_CurrentDate.ToString("yyyy-MM-dd")}' ");
                }
                // Year -1 sets _AllDate, which adds no flat_date condition at all. Otherwise the
                // range is the chosen month or the whole chosen year, or the explicit date range
                // when one is used, with an exclusive end; 2024 month 3 gives 2024/03/01 to
                // 2024/04/01.
                bool _AllDate = false;
                DateTime aFrom, aTo;
                if (_Search.Year == -1) {
                    _AllDate = true;
                    aFrom = new DateTime(DateTime.Today.Year, 1, 1);
                    aTo = new DateTime(DateTime.Today.Year, 12, 31).AddDays(1);
                } else if (_Search.Month == -1) {
                    aFrom = new DateTime(_Search.Year, 1, 1);
                    aTo = new DateTime(_Search.Year, 12, 31).AddDays(1);
                } else {
                    aFrom = new DateTime(_Search.Year, _Search.Month, 1);
                    aTo = aFrom.AddMonths(1);
                }
                if (_Search.IsUseDateRange) {
                    aFrom = _Search.DateRange.StartDate.Date;
                    aTo = _Search.DateRange.EndDate.Date.AddDays(1);
                }
                if (!_AllDate) {
                    where.Add(string.Format(" flat_date >= '{0}' and flat_date < '{1}'", aFrom.ToString("yyyy/MM/dd"), aTo.ToString("yyyy/MM/dd")));
                }
                // The conditions are appended after "where 1=1", so each needs its own leading
                // "and".
                string aWhere = "";
                if (where.Count > 0) {
                    aWhere = " and " + string.Join(" and ", where.ToArray());
                }
                string aSql = string.Format(@"select Flat.*, Customer.cus_name, Customer.cus_tel, Customer.cus_email, Customer.cus_remark
                                                                , Building.blg_name, Building.blg_address
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                , ContractType.cot_name
                                                                , Source.lst_name as source_name
                                                                from Flat
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                                left join [ContractType] on ContractType._auto_id = Flat.flat_cot_auto_id
                                                                left join Listings Source on Source._auto_id = Flat.flat_source_auto_id
                                                                where 1=1
                                                                {0}
                                                                order by blg_name, flr_caption, flat_code desc, flat_contract", aWhere);
                DataTable dt = Common.DBController.Fill(aSql);
                DataView dv = new DataView(dt);
                _Grid.SetDataTable(dv);
            };
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            if (pType == EventType.Flat) {
                _Grid.AddColumn("編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("日期", "flat_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約開始", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約結束", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("類別", "cot_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("智能卡", "flat_ref", 150, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約來源", "source_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶名稱", "cus_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("客戶備註", "cus_remark", 200, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約備註", "flat_remark", 200, null, DataGridViewContentAlignment.MiddleLeft);
            } else if (pType == EventType.Car) {
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("車主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft);
            }
            _Grid.EndAddColumn();
            // Without contract-edit, a row click does nothing.
            _Grid.DataRowClicked += (sender2, e2) => {
                if (!Common.CheckUserKey("contract-edit")) return;
                if (_Grid.GetDataRow() != null) {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null) {
                        long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                        long _FloorPlanAutoID = Convert.ToInt64(dr["flat_flr_auto_id"]);
                        string _Code = dr["flat_code"].ToString();
                        if (ShowEditForm(_FloorPlanAutoID, _Code, _AutoID, _CurrentDate, -1, false, false, false, false)) {
                            _Grid.ReloadData();
                        }
                    }
                }
            };
            

            using (rental.General.EditForm _ListForm = new rental.General.EditForm()) {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = "合約管理";
                _ListForm.AddButton("更改", "edit", Keys.F3, true,
                    (sender2, e2) => {
                        DataRow dr = _Grid.GetDataRow();
                        if (dr != null) {
                            long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                            long _FloorPlanAutoID = Convert.ToInt64(dr["flat_flr_auto_id"]);
                            string _Code = dr["flat_code"].ToString();
                            if (ShowEditForm(_FloorPlanAutoID, _Code, _AutoID, _CurrentDate, -1, false, false, false, false)) {
                                _Grid.ReloadData();
                            }
                        }
                    }
                    , null, Common.CheckUserKey("contract-edit"));
                string type = EventType.Flat.ToString().ToLower();
                string step = type + "-group-2";
                _ListForm.AddButton("繳款", "money", Keys.F4, true,
                    (sender2, e2) => {
                        DataRow dr = _Grid.GetDataRow();
                        if (dr != null) {
                            long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                            bool _Added = InvoiceEdit.ShowEditForm(null, (long)PaidType.Monthly, _AutoID, EventType.Flat);
                            if (_Added) {

                            }
                        }
                    }
                    , null, Common.CheckUserKey(step + "-pay-contract"));
                _ListForm.AddButton("列印借用書", "print", Keys.F11, true,
                    (sender2, e2) => {
                        DataRow dr = _Grid.GetDataRow();
                        if (dr != null) {
                            long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                            FlatContractReport.ShowReport(_AutoID, true);
                        }
                    }
                    , null, Common.CheckUserKey("contract-print"));
                _ListForm.AddButton("所有通知書", "print", Keys.None, true,
                (sender2, e2) => {
                    long _AutoID = -1;
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null) {
                        _AutoID = Convert.ToInt64(dr["_auto_id"]);
                    }
                    DateTime now = Common.DBController.GetSystemDateTime().Date;
                    DateTime aToday = now.Date;
                    // The notice cut-off is the last day of the month invoice_dn_month months
                    // after the current one. The default of 3 gives 4, so on 2024-05-17 the
                    // cut-off is 2024-05-01 + 4 months − 1 day = 2024-08-31. It is passed to
                    // FlatInvoiceReport.ShowReportOutstanding with contract id -1.
                    int aMonth = Common.GetSetting<int>("invoice_dn_month", 3) + 1;
                    aToday = new DateTime(aToday.Year, aToday.Month, 1);
                    aToday = aToday.AddMonths(aMonth);
                    aToday = aToday.AddDays(-1);
                    FlatInvoiceReport.ShowReportOutstanding(aToday, ContractExpenseType.Rent, "繳款通知書", "編號/No.", -1, false, false, null, null, null, false, false, false);
                }
                , null, Common.CheckUserKey("contract-outstand-all"));
                // Uses the same cut-off, but only for the selected contract and only when a row is
                // selected.
                _ListForm.AddButton("單一通知書", "print", Keys.None, true,
                (sender2, e2) => {
                    long _AutoID = -1;
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null) {
                        _AutoID = Convert.ToInt64(dr["_auto_id"]);

                        DateTime now = Common.DBController.GetSystemDateTime().Date;
                        DateTime aToday = now.Date;
                        int aMonth = Common.GetSetting<int>("invoice_dn_month", 3) + 1;
                        aToday = new DateTime(aToday.Year, aToday.Month, 1);
                        aToday = aToday.AddMonths(aMonth);
                        aToday = aToday.AddDays(-1);
                        FlatInvoiceReport.ShowReportOutstanding(aToday, ContractExpenseType.Rent, "繳款通知書", "編號/No.", _AutoID, false, false, null, null, null, false, false, false);
                    }
                }
                , null, Common.CheckUserKey("contract-outstand-one"));
                // Stop and cancel act on the selected row; the grid is not reloaded afterwards.
                _ListForm.AddButton("停租", "setup", Keys.None, true,
                    (sender2, e2) => {
                        DataRow dr = _Grid.GetDataRow();
                        if (dr != null) {
                            long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                            DateTime aEndDate = Convert.ToDateTime(dr["flat_enddate"]);
                            StopRent(aEndDate, _AutoID);
                        }
                    }
                    , null, Common.CheckUserKey("contract-stop"));
                _ListForm.AddButton("取消租約", "setup", Keys.None, true,
                    (sender2, e2) => {
                        DataRow dr = _Grid.GetDataRow();
                        if (dr != null) {
                            long _AutoID = Convert.ToInt64(dr["_auto_id"]);
                            RemoveFlatContract(_AutoID);
                        }
                    }
                    , null, Common.CheckUserKey("contract-cancel"));
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true,
                    (sender2, e2) => {
                        _ListForm.Close();
                    }
                    , null);
                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Asks for a new last day, defaulting to pDate, and asks for confirmation. It then sets
        /// flat_enddate to that day and deletes unpaid FloorPlanExpense and FlatExpense rows dated
        /// after it. Rows starting on or before the day stay, so stopping on 2024-06-15 removes an
        /// unpaid row starting 2024-07-15 but keeps one starting 2024-06-15. Each step runs only if
        /// the previous one succeeded. Returns false when the contract is missing, the date dialog
        /// is cancelled or the user declines.
        /// </summary>
        public static bool StopRent(DateTime pDate, long pFlatAutoID) {
            bool _Result = false;
            bool _Cancel = false;
            string _Sql = string.Format("select Flat.*, Customer.cus_name, Customer.cus_code  from Flat left join Customer on Flat.flat_cus_auto_id = Customer._auto_id where Flat._auto_id = {0}", pFlatAutoID);
            DataTable _Flat = Common.DBController.Fill(_Sql);
            if (_Flat.Rows.Count <= 0) {
                Common.ShowMessage("沒有此租約！", Message.MessageType.Error);
                _Cancel = true;
            }
            if (!_Cancel) {
                using (DateRangeForm _Form = new DateRangeForm()) {
                    _Form.HideEndDate();
                    _Form.Caption = "租約最後日期:";
                    _Form.StartDate = pDate;
                    _Form.RefreshCaption();
                    if (_Form.ShowDialog() == DialogResult.OK) {
                        string _Message = string.Format(
                            "客戶: {1} ({2})\r\n編號: {3}\r\n租約號碼: {4}\r\n租期: {5} - {6}\r\n\r\n停租日期後所有未付款的租金及費用將會刪除，租約最後日期會改為 {0} ，是否確定停租？\r\n\r\n租約最後日期: {0}",
                            _Form.StartDate.ToString("yyyy/MM/dd"),
                            _Flat.Rows[0]["cus_name"],
                            _Flat.Rows[0]["cus_code"],
                            _Flat.Rows[0]["flat_code"],
                            _Flat.Rows[0]["flat_contract"],
                            Convert.ToDateTime(_Flat.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd"),
                            Convert.ToDateTime(_Flat.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                        if (Common.ShowMessage(_Message, Message.MessageType.AskYesNo) == DialogResult.OK) {
                            _Result = Common.DBController.ExecuteQuery(string.Format("update [Flat] set flat_enddate = '{0}' where _auto_id = {1}", _Form.StartDate.ToString("yyyy/MM/dd"), pFlatAutoID));
                            if (_Result) {
                                _Result = Common.DBController.ExecuteQuery(string.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id <= -1 and flx_datetime > '{1}'", pFlatAutoID, _Form.StartDate.ToString("yyyy/MM/dd")));
                                if (_Result) {
                                    _Result = Common.DBController.ExecuteQuery(string.Format("delete from FlatExpense where exp_flat_auto_id = {0} and exp_inv_auto_id <= -1 and exp_date > '{1}'", pFlatAutoID, _Form.StartDate.ToString("yyyy/MM/dd")));
                                }
                            }
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Unlocks the shown customer for editing; SaveData saves the changes.
        /// </summary>
        private void aEditCustomer_Click(object sender, EventArgs e) {
            this.aCustomer.SetReadOnly(false);
            aEditCustomer.Visible = false;
        }

        /// <summary>
        /// Pulls a web registration into the customer tab. When one is found, the searched customer
        /// is forgotten, the tab becomes editable, and SaveCustomer later links the registration.
        /// Nothing happens when the control is not on a form.
        /// </summary>
        private void aLoadWeb_Click(object sender, EventArgs e) {
            if (this.FindForm() != null) {
                this.FindForm().Cursor = Cursors.WaitCursor;
                bool _Result = aCustomer.GetWebCustomer();
                if (!_Result) {
                    Common.ShowMessage("沒有新的客戶登記！", Message.MessageType.Error);
                } else {
                    _SelectedCustomerAutoID = -1;
                    this.aCustomer.SetReadOnly(false);
                    aEditCustomer.Visible = false;
                }
                this.FindForm().Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Ignored while loading; otherwise rent and deposit follow the newly chosen paid type.
        /// </summary>
        private void aPaidType_SelectedIndexChanged(object sender, EventArgs e) {
            if (_Loading) return;
            this.RefreshPaidTypePrice();
        }

        /// <summary>
        /// Sets rent and deposit from the section's price row for the selected paid type, or to 0
        /// when there is no row. With _SectionAutoID -1 no row is found, so both become 0. Values
        /// are shown with format f0.
        /// </summary>
        private void RefreshPaidTypePrice() {
            long _PaidType = Common.GetComboID(aPaidType, -1);
            string sqlString = string.Format(@"select * from FloorPlanSectionPrice where flp_fls_auto_id = {0} and flp_paid_type = {1}", _SectionAutoID, _PaidType);
            DataTable dt = Common.DBController.Fill(sqlString);
            if (dt.Rows.Count > 0) {
                this.aRent.SetValue(dt.Rows[0]["flp_price"].ToString(), "f0");
                this.aDeposit.SetValue(dt.Rows[0]["flp_deposit"].ToString(), "f0");
            } else {
                this.aRent.SetValue("0", "f0");
                this.aDeposit.SetValue("0", "f0");
            }
        }

        /// <summary>
        /// Opens the contract picked in the bottom list in read-only edit mode, with that editor's
        /// strip hidden. The id must be above 0, so the placeholder row does nothing.
        /// </summary>
        private void aLoadContract_Click(object sender, EventArgs e) {
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            long aContactListAutoID = Common.GetComboID(aContactList, -1);
            if (aContactListAutoID > 0) {
                string _FillQuery = string.Format(@"select Flat.*, Customer.cus_name
                                                                , Building.blg_name, Building.blg_address
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from Flat
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                                where Flat._auto_id = {0}
                                                                order by blg_name, flr_caption, flat_code desc, flat_contract", aContactListAutoID);
                DataTable dt = Common.DBController.Fill(_FillQuery);
                if (dt.Rows.Count > 0) {
                    long aAutoID = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                    long aFloorPlanAutoID = Convert.ToInt64(dt.Rows[0]["flat_flr_auto_id"]);
                    string aUnitCode = dt.Rows[0]["flat_code"].ToString();
                    if (ShowEditForm(aFloorPlanAutoID, aUnitCode, aAutoID, _Today, -1, true, false, true, false)) {
                    }
                }
            }
        }

        private void aCustomAddress_CheckedChanged(object sender, EventArgs e) {
            RefreshCustomAddress();
        }

        /// <summary>
        /// Ticking custom address shows the building list over the building box, since both sit at
        /// the same position. It also enables the name, address, floor and unit boxes; the building
        /// box itself stays disabled.
        /// </summary>
        private void RefreshCustomAddress() {
            this.aBuildingList.Visible = aCustomAddress.Checked;
            this.aName.Enabled = aCustomAddress.Checked;
            this.aFlatAddress.Enabled = aCustomAddress.Checked;
            this.aFlatAddress2.Enabled = aCustomAddress.Checked;
            this.aFloor.Enabled = aCustomAddress.Checked;
            this.aBlock.Enabled = aCustomAddress.Checked;
        }

        private void aFloor_TextChanged(object sender, EventArgs e) {

        }

        private void label1_Click(object sender, EventArgs e) {

        }

        private void label4_Click(object sender, EventArgs e) {

        }

        private void aBlock_TextChanged(object sender, EventArgs e) {

        }

        private void aBottomPanel_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Owner-drawn entries: a 39-pixel swatch at the left in the contract type's back colour,
        /// then the text in its fore colour starting 50 pixels in. Colours are stored as ARGB ints,
        /// and missing ones fall back to black text on a white swatch.
        /// </summary>
        private void aContactList_DrawItem(object sender, DrawItemEventArgs e) {
            Brush myBrush = Brushes.Black;
            Brush myBrush2 = Brushes.White;
            e.DrawBackground();
            // DrawItem can be raised with index -1 for the empty box; only the background is drawn
            // then.
            if (e.Index < 0) return;
            string aText = "";
            Color aForeColor = Color.Black;
            Color aBackColor = Color.White;
            DataRowView obj = ((ComboBox)sender).Items[e.Index] as DataRowView;
            if (obj != null) {
                aText = obj[((ComboBox)sender).DisplayMember].ToString();
                if (!obj.Row.IsNull("cot_forecolor")) aForeColor = Color.FromArgb((int)obj["cot_forecolor"]);
                if (!obj.Row.IsNull("cot_backcolor")) aBackColor = Color.FromArgb((int)obj["cot_backcolor"]);
            }
            myBrush = new SolidBrush(aForeColor);
            myBrush2 = new SolidBrush(aBackColor);
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Near;
            e.Graphics.FillRectangle(myBrush2, e.Bounds.X + 5, e.Bounds.Y + 5, 39, e.Bounds.Height - 10);
            e.Graphics.DrawString(aText, ((ComboBox)sender).Font, myBrush, e.Bounds.X + 50, e.Bounds.Y);
        }

        private void aImage1_EditValueChanged(object sender, EventArgs e) {
            RefreshImage();
        }

        /// <summary>
        /// Shows the image size in whole kilobytes with its format, in red above the same 500 KB
        /// limit IsValid enforces, or "-" when there is no image. Because of the integer division,
        /// the n1 format always shows .0, as in "123.0KB (PNG)".
        /// </summary>
        private void RefreshImage() {
            if (aImage1.Image == null) {
                aImageRemark.Text = "-";
                aImageRemark.ForeColor = Color.Black;
            } else {
                long aSize = Common.GetImageSize(aImage1.Image, Common.GetImageFormat(aImage1.Image)) / 1024;
                aImageRemark.Text = aSize.ToString("n1") + "KB (" + Common.GetImageFormat(aImage1.Image).ToString().ToUpper() + ")";
                if (aSize > 500) {
                    aImageRemark.ForeColor = Color.Red;
                } else {
                    aImageRemark.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// With promote price on, a typed rent is copied into the proprice extra item, which
        /// SaveData bills in place of the rent when it is non-zero. Skipped while loading so the
        /// stored promote price is not overwritten.
        /// </summary>
        private void aRent_TextChanged(object sender, EventArgs e) {
            if (_Loading) return;
            if (this.UsePromotePrice) {
                FloorPlanContractExtraItem proitem = aExtraInfo.GetItem("proprice");
                proitem.Price = aRent.GetValue();
            }
        }

        /// <summary>
        /// Sets the end date to the start plus the chosen months minus one day; 2024-01-15 with 6
        /// gives 2024-07-14. Any failure, such as having no selection, is swallowed and leaves the
        /// end date unchanged.
        /// </summary>
        private void aEndDateSelectionList_SelectedIndexChanged(object sender, EventArgs e) {
            if (_Loading) return;
            try {
                int _Month = (int)aEndDateSelectionList.SelectedItem;
                aEndDate.Value = aStartDate.Value.AddMonths(_Month).AddDays(-1);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Regenerates the contract number only for a new contract without custom codes. It runs on
        /// contract-date and start-date changes and is not gated by _Loading, so it also runs when
        /// ClearData, LoadData and Clone set those dates.
        /// </summary>
        public void RefreshCode() {
            if (_FlatAutoID == -1 && !this.UseContractCustomCode) {
                aContract.Text = Common.GetContractCode(true, false, aDate.Value, aStartDate.Value);
            }
        }

        private void aDate_ValueChanged(object sender, EventArgs e) {
            RefreshCode();
        }

        private void aStartDate_ValueChanged(object sender, EventArgs e) {
            RefreshCode();
        }
    }
}
